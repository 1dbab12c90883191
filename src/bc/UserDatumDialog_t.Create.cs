namespace bc
{
    using System.Windows.Forms;

    /// <summary>
    /// The dialog edits a user datum that it owns (a copy the caller hands over); after OK,
    /// Modified tells whether the caller should take the copy's values.
    /// </summary>
    internal partial class UserDatumDialog_t
    {
        public unsafe UserDatumDialog_t(Form aOwner, geo.UserDatum_t* aUserDatum)
            : base(aOwner)
        {
            mUserDatum = new Native.NativeDatumHandle();
            mUserDatum.Reset(aUserDatum);
            mModified = false;
            InitializeComponent();
        }
    }
}
