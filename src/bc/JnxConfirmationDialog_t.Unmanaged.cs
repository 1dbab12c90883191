namespace bc
{
    using gui;
    using std;
    using System.Windows.Forms;
    

    /// <summary>
    /// Delete warning dialog that always shows its fixed message, whatever the user chose earlier.
    /// </summary>
    internal class JnxConfirmationDialog_t : DeleteConfirmationDialog_t
    {
        public JnxConfirmationDialog_t(System.Windows.Forms.Form aOwner)
            : base(aOwner, false)
        {
        }

        protected override void Initialize(bool showJnxWarning) 
        {
            // The showJnxWarning argument is ignored; the message comes from the settings string
            // table.
            mMessageLabel.Anchor = AnchorStyles.Left;

            // Do not allow changing setting, we always want to show this warning.
            mDoNotShow.Visible = false;

            mMessageLabel.Text = Settings_t.Instance().GetString("BirdsEye Delete Warning");
        }
    }
}
