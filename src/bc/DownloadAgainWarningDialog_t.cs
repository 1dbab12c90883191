/*
 * Shows an OK/Cancel warning about downloaded images. The matching user setting decides whether it
 * is shown, and saving sets that setting to the opposite of the do-not-show-again box.
 */
using System.Windows.Forms;

namespace bc
{
	internal class DownloadAgainWarningDialog_t : DontShowThisMessageAgainDialog_t
	{
		public DownloadAgainWarningDialog_t(Form aOwner):base(aOwner)
		{
			try
			{
				this.DisplayMode(System.Drawing.SystemIcons.Warning, MessageBoxButtons.OKCancel);
				this.Label.Text = Module1.GetResManager2().GetString("Downloaded images will be deleted");
			}
			catch
			{
				// Disposes the half-built dialog before rethrowing, so a failed setup leaves no
				// open form behind.
				this.Dispose(true);
				throw;
			}
		}

		public static bool ShouldDisplay()
		{
			return Module1.GetUserSettings().ApplicationOptions.ShowDownloadAgainWarningConfirmation;
		}

		protected override void SaveSettings()
		{
			Module1.GetUserSettings().ApplicationOptions.ShowDownloadAgainWarningConfirmation = !this.DoNotShowAgain;
		}
	}
}
