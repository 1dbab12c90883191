/*
 * Builds a page with a prompt and a drop-down list of sharing services. SetDefaultState has the
 * parent dialog fill the list and restores the dialog's earlier choice. Next hands the chosen
 * index back to the dialog and moves on to its login page.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// First page of the photo sharing wizard: the service to share through. Next selects it and
    /// goes on to the login.
    /// </summary>
    internal class PhotoShareServiceSelectPage_t : WizardPage_t
    {
        public PhotoShareServiceSelectPage_t( PhotoShareDialog_t aParentDialog )
        {
            mParentDialog = aParentDialog;
            Label lPrompt = new Label();
            lPrompt.AutoSize = true;
            lPrompt.Text = Module1.GetResManager2().GetString( "Select the photo sharing service:" );
            mServices = new ComboBox();
            // With DropDownList nothing can be typed, so SelectedIndex is either -1 or the index
            // of a listed service.
            mServices.DropDownStyle = ComboBoxStyle.DropDownList;
            mServices.Width = 240;
            FlowLayoutPanel lLayout = new FlowLayoutPanel();
            lLayout.FlowDirection = FlowDirection.TopDown;
            lLayout.Dock = DockStyle.Fill;
            lLayout.Controls.Add( lPrompt );
            lLayout.Controls.Add( mServices );
            Controls.Add( lLayout );
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Lists the services, keeping the one chosen before.
        /// </summary>
        public override void SetDefaultState()
        {
            // The dialog fills the list first, so the range check below tests the stored choice
            // against the services now listed.
            mParentDialog.IntializePhotoShareModules( mServices );
            int lIndex = mParentDialog.SelectedPhotoShareModuleIndex();
            // A stored index of -1, or one past the end of a shorter list, falls back to the first
            // service. An empty list keeps -1, and EnableNext then returns false.
            if ( lIndex >= 0 && lIndex < mServices.Items.Count )
            {
                mServices.SelectedIndex = lIndex;
            }
            else if ( mServices.Items.Count > 0 )
            {
                mServices.SelectedIndex = 0;
            }
        }

        public override bool EnableNext()
        {
            // Next is offered only while a service is selected, which gives the index that
            // HandleNextClicked passes on.
            return mServices.SelectedIndex >= 0;
        }

        public override bool EnableCancel()
        {
            return true;
        }

        public override void HandleNextClicked( object sender, EventArgs e )
        {
            mParentDialog.SelectPhotoShareModule( mServices.SelectedIndex );
            mParentDialog.ShowPage( mParentDialog.LoginPage );
        }

        private readonly PhotoShareDialog_t mParentDialog;
        private readonly ComboBox mServices;
    }
}
