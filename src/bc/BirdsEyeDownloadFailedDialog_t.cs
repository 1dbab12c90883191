/*
 * Reports whether the bird's-eye download failure notice may be shown, and on saving records the
 * user's choice: ticking "don't show again" turns the setting off.
 */
using System.Windows.Forms;

using System.Drawing.Imaging;

namespace bc
{
    class BirdsEyeDownloadFailedDialog_t : DontShowThisMessageAgainDialog_t
    {
        public static bool ShouldDisplay()
        {
            return Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeDownloadFailedDialog;
        }

        protected override void SaveSettings()
        {
            Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeDownloadFailedDialog = DoNotShowAgain ? false : true;
        }
    }
}
