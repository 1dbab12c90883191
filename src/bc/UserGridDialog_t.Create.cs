namespace bc
{
    using System.Windows.Forms;

    /// <summary>
    /// The dialog edits a user grid that it owns (a copy the caller hands over); after OK,
    /// Modified tells whether the caller should take the copy's values.
    /// </summary>
    internal partial class UserGridDialog_t
    {
        public unsafe UserGridDialog_t(Form aOwner, geo.UserGrid_t* aUserGrid)
            : base(aOwner)
        {
            mUserGrid = new Native.GridHandle();
            mUserGrid.Reset(aUserGrid);
            mModified = false;
            InitializeComponent();
        }
    }
}
