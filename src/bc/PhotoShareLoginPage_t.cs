/*
 * Collects a user name and password and, after a local check, passes them to the parent dialog's
 * Login. The dialog can also call ShowText to put a message under the fields. Back returns to the
 * dialog's service selection page. Each showing clears the password and message but keeps the user
 * name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The login of the photo sharing wizard: user name and password for the chosen service.
    /// Next logs in; a failed login comes back here with the service's message (ShowText).
    /// </summary>
    internal class PhotoShareLoginPage_t : WizardPage_t
    {
        public PhotoShareLoginPage_t( PhotoShareDialog_t aParentDialog )
        {
            mParentDialog = aParentDialog;
            mService = new Label();
            mService.AutoSize = true;
            mUserName = new TextBox();
            mUserName.Width = 240;
            mPassword = new TextBox();
            mPassword.Width = 240;
            mPassword.UseSystemPasswordChar = true;
            mMessage = new Label();
            mMessage.AutoSize = true;
            mMessage.MaximumSize = new Size( 360, 0 );
            mMessage.ForeColor = Color.Firebrick;

            // Two columns, labels left and boxes right; the service name row and the message row
            // span both.
            TableLayoutPanel lLayout = new TableLayoutPanel();
            lLayout.Dock = DockStyle.Fill;
            lLayout.ColumnCount = 2;
            lLayout.Controls.Add( mService, 0, 0 );
            lLayout.SetColumnSpan( mService, 2 );
            lLayout.Controls.Add( NewLabel( "User name:" ), 0, 1 );
            lLayout.Controls.Add( mUserName, 1, 1 );
            lLayout.Controls.Add( NewLabel( "Password:" ), 0, 2 );
            lLayout.Controls.Add( mPassword, 1, 2 );
            lLayout.Controls.Add( mMessage, 0, 3 );
            lLayout.SetColumnSpan( mMessage, 2 );
            Controls.Add( lLayout );
            Dock = DockStyle.Fill;
        }

        public void ShowText( string aMessage )
        {
            mMessage.Text = aMessage ?? string.Empty;
        }

        /// <summary>
        /// Runs each time the page is shown, so a returning user keeps the name but retypes the
        /// password.
        /// </summary>
        public override void SetDefaultState()
        {
            mService.Text = mParentDialog.SelectedPhotoShareModuleName();
            mPassword.Text = string.Empty;
            mMessage.Text = string.Empty;
            mUserName.Focus();
        }

        public override bool EnableBack()
        {
            return true;
        }

        public override bool EnableNext()
        {
            return true;
        }

        public override bool EnableCancel()
        {
            return true;
        }

        public override void HandleBackClicked( object sender, EventArgs e )
        {
            mParentDialog.ShowPage( mParentDialog.ServiceSelectPage );
        }

        /// <summary>
        /// Both entries are needed; without them the page says so and stays.
        /// </summary>
        public override void HandleNextClicked( object sender, EventArgs e )
        {
            // Only the user name is trimmed, so a name of spaces counts as empty, while a password
            // of spaces passes as typed.
            if ( mUserName.Text.Trim().Length == 0 || mPassword.Text.Length == 0 )
            {
                ShowText( Module1.GetResManager2().GetString( "Enter your user name and password." ) );
                return;
            }
            // The name is sent trimmed: " bob " becomes "bob".
            mParentDialog.Login( mUserName.Text.Trim(), mPassword.Text );
        }

        /// <summary>
        /// The English text is the resource key that the shown text is looked up by.
        /// </summary>
        private static Label NewLabel( string aText )
        {
            Label lLabel = new Label();
            lLabel.AutoSize = true;
            lLabel.Anchor = AnchorStyles.Left;
            lLabel.Text = Module1.GetResManager2().GetString( aText );
            return lLabel;
        }

        private readonly PhotoShareDialog_t mParentDialog;
        private readonly Label mService;
        private readonly TextBox mUserName;
        private readonly TextBox mPassword;
        private readonly Label mMessage;
    }
}
