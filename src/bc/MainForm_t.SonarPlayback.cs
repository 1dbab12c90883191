using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Sonar playback: the panel of sonar views and the playback control, below the map on the
	/// map's side of the window while a sonar recording plays. The playback controller drives it
	/// with the main form as owner and the map's display.
	/// </summary>
	internal partial class MainForm_t
	{
		private SonarPlaybackPanel_t mSonarPlaybackPanel;

		partial void InitializeSonarPlayback()
		{
			mSonarPlaybackPanel = new SonarPlaybackPanel_t();
			mSonarPlaybackPanel.Name = "mSonarPlaybackPanel";
			mSonarPlaybackPanel.Dock = DockStyle.Bottom;
			mSonarPlaybackPanel.Height = mMainSplit.Panel2.ClientSize.Height / 2;
			mSonarPlaybackPanel.Visible = false;
			mMainSplit.Panel2.Controls.Add( mSonarPlaybackPanel );

			SonarPlaybackController_t lController = Module1.GetPlaybackController();
			unsafe
			{
				lController.Initialize( this, mSonarPlaybackPanel.SonarPlaybackControl, (map.Display_t*)mMapView.Display() );
			}
			lController.AddView( mSonarPlaybackPanel.TopSonarView );
			lController.AddView( mSonarPlaybackPanel.MiddleSonarView );
			lController.AddView( mSonarPlaybackPanel.BottomSonarView );
			lController.AddView( mSonarPlaybackPanel.AdditionalSonarView );
			lController.SonarPlaybackStart += HandleSonarPlaybackStart;
			lController.SonarPlaybackEnd += HandleSonarPlaybackEnd;
		}

		private void HandleSonarPlaybackStart()
		{
			mSonarPlaybackPanel.Visible = true;
		}

		private void HandleSonarPlaybackEnd()
		{
			mSonarPlaybackPanel.Visible = false;
		}
	}
}
