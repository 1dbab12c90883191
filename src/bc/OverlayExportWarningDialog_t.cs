/*
 * Warning that overlays will not be exported, shown only while a user setting allows it; the
 * setting is turned off through DoNotShowAgain.
 */
namespace bc
{
  internal class OverlayExportWarningDialog_t : DontShowThisMessageAgainDialog_t
  {
    public OverlayExportWarningDialog_t( System.Windows.Forms.Form aOwner )
      : base( aOwner )
    {
      try
      {
        DisplayMode( System.Drawing.SystemIcons.Warning, System.Windows.Forms.MessageBoxButtons.OK );
        Label.Text = Module1.GetResManager2().GetString( "Overlays Will Not Export" );
      }
      catch
      {
        base.Dispose( true );
        throw;
      }
    }

    public static bool ShouldDisplay()
    {
      return Module1.GetUserSettings().ApplicationOptions.ShowExportOverlayWarningConfirmation;
    }

    protected override void SaveSettings()
    {
      // Stores the inverse of DoNotShowAgain, so choosing not to see it again makes ShouldDisplay
      // return false next time.
      Module1.GetUserSettings().ApplicationOptions.ShowExportOverlayWarningConfirmation = !DoNotShowAgain;
    }
  }
}
