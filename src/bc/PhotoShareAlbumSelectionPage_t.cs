using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The album the photos go to. Next starts the upload into the selected album.
    /// </summary>
    internal class PhotoShareAlbumSelectionPage_t : WizardPage_t
    {
        public PhotoShareAlbumSelectionPage_t( PhotoShareDialog_t aParentDialog )
        {
            mParentDialog = aParentDialog;
            Label lPrompt = new Label();
            lPrompt.AutoSize = true;
            lPrompt.Dock = DockStyle.Top;
            lPrompt.Text = Module1.GetResManager2().GetString( "Select the album to upload the photos to:" );
            mAlbums = new PhotoAlbumList_t();
            mAlbums.Dock = DockStyle.Fill;
            Controls.Add( mAlbums );
            Controls.Add( lPrompt );
            Dock = DockStyle.Fill;
        }

        public override void SetDefaultState()
        {
            mParentDialog.InitializeAlbums( mAlbums );
        }

        /// <summary>
        /// Filling the list selects the first album, so Next has an album whenever there is one.
        /// </summary>
        public override bool EnableNext()
        {
            return mAlbums.Items.Count > 0;
        }

        public override bool EnableCancel()
        {
            return true;
        }

        public override string NextText()
        {
            return Module1.GetResManager2().GetString( "Upload" );
        }

        public override void HandleNextClicked( object sender, EventArgs e )
        {
            if ( mAlbums.SelectedAlbumId.Length > 0 )
            {
                mParentDialog.UploadPictures( mAlbums.SelectedAlbumId );
            }
        }

        private readonly PhotoShareDialog_t mParentDialog;
        private readonly PhotoAlbumList_t mAlbums;
    }
}
