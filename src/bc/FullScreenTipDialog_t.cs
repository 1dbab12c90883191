/*
 * Shows an information dialog with an OK button and a don't-show-again option, and its text
 * carries the product name; ShouldDisplay reads a user setting and SaveSettings writes it back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal class FullScreenTipDialog_t : DontShowThisMessageAgainDialog_t
    {
        public unsafe FullScreenTipDialog_t(Form aOwner)
            : base(aOwner)
        {
            Boolean lDisposeSelf = true;
            try
            {
                this.DisplayMode(SystemIcons.Information, MessageBoxButtons.OK);

                this.Text = Module1.GetResManager2().GetString("Information");
                // The localized text is a format string, and the product name goes into its first
                // placeholder.
                Label.Text = String.Format(Module1.GetResManager2().GetString("FullScreen ToolTips {0}"), Module1.ToManagedString(Module1.GetProductName(Module1.GetAppMetaData())));

                // Construction is done.

                lDisposeSelf = false;
            }
            finally
            {
                if (lDisposeSelf)
                {
                    base.Dispose(true);
                }
            }
        }

        public static Boolean ShouldDisplay()
        {
            return (Module1.GetUserSettings().ApplicationOptions.ShowFullScreenTipDialog);
        }

        protected override void SaveSettings()
        {
            // Stored inverted: ticking the option sets the flag to false, so ShouldDisplay returns
            // false afterwards.
            Module1.GetUserSettings().ApplicationOptions.ShowFullScreenTipDialog = !this.DoNotShowAgain;
        }
    }
}
