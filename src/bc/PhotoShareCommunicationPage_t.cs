using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Shown while the wizard talks to the service (login, albums, upload): what is being done
    /// and how far it got. Only Cancel is offered.
    /// </summary>
    internal class PhotoShareCommunicationPage_t : WizardPage_t
    {
        public PhotoShareCommunicationPage_t( PhotoShareDialog_t aParentDialog )
        {
            mParentDialog = aParentDialog;
            mStatus = new Label();
            mStatus.AutoSize = true;
            mStatus.MaximumSize = new Size( 360, 0 );
            mProgress = new ProgressBar();
            mProgress.Width = 320;
            mProgress.Minimum = 0;
            mProgress.Maximum = 100;
            FlowLayoutPanel lLayout = new FlowLayoutPanel();
            lLayout.FlowDirection = FlowDirection.TopDown;
            lLayout.Dock = DockStyle.Fill;
            lLayout.Controls.Add( mStatus );
            lLayout.Controls.Add( mProgress );
            Controls.Add( lLayout );
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// aStatus is the progress text the request reports; aPercentage runs from 0 to 100.
        /// </summary>
        public void UpdateProgress( string aStatus, int aPercentage )
        {
            mStatus.Text = aStatus ?? string.Empty;
            mProgress.Value = System.Math.Max( mProgress.Minimum, System.Math.Min( mProgress.Maximum, aPercentage ) );
        }

        public override void SetDefaultState()
        {
            mStatus.Text = Module1.GetResManager2().GetString( "Communicating with the service..." );
            mProgress.Value = 0;
        }

        public override bool EnableCancel()
        {
            return true;
        }

        private readonly PhotoShareDialog_t mParentDialog;
        private readonly Label mStatus;
        private readonly ProgressBar mProgress;
    }
}
