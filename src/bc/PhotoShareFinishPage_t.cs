using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The end of the photo sharing wizard: the service's closing message (ShowText) and what
    /// became of each photo. Only Finish is offered.
    /// </summary>
    internal class PhotoShareFinishPage_t : WizardPage_t
    {
        public PhotoShareFinishPage_t( PhotoShareDialog_t aParentDialog )
        {
            mParentDialog = aParentDialog;
            mMessage = new Label();
            mMessage.AutoSize = true;
            mMessage.MaximumSize = new Size( 360, 0 );
            mMessage.Dock = DockStyle.Top;
            mPhotos = new PhotoUploadList_t();
            mPhotos.Dock = DockStyle.Fill;
            Controls.Add( mPhotos );
            Controls.Add( mMessage );
            Dock = DockStyle.Fill;
        }

        public void ShowText( string aMessage )
        {
            mMessage.Text = aMessage ?? string.Empty;
        }

        public override void SetDefaultState()
        {
            mParentDialog.InitializePhotos( mPhotos );
        }

        public override bool EnableFinish()
        {
            return true;
        }

        private readonly PhotoShareDialog_t mParentDialog;
        private readonly Label mMessage;
        private readonly PhotoUploadList_t mPhotos;
    }
}
