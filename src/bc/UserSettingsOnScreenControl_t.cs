/*
 * An on-screen control whose visibility and collision handling follow the user settings. The
 * constructor subscribes to changes of the view mode and of the application display mode, and each
 * change makes the control re-evaluate its visibility. Shutdown removes both subscriptions.
 */
using System.Windows.Forms;
using Global = global::Module1;

namespace bc
{
	unsafe internal class UserSettingsOnScreenControl_t : OnscreenControl_t
	{
		public UserSettingsOnScreenControl_t(ViewController_t aViewControl) : base(aViewControl)
		{
			try
			{	
				Global.GetUserSettings().OnScreenControlViewModeChanged += HandleViewModeChanged;
				Global.GetUserSettings().ApplicationOptions.AppDisplayModeChanged += HandleAppDisplayModeChanged;
			}
			catch
			{
				// If subscribing throws, the control the base built is disposed before the
				// exception is rethrown.
				Dispose();
				throw;
			}
		}
		
		public override void Shutdown()
		{
			base.Shutdown();
			
			// The settings handlers are removed only here, not in Dispose.
			Global.GetUserSettings().OnScreenControlViewModeChanged -= HandleViewModeChanged;
			Global.GetUserSettings().ApplicationOptions.AppDisplayModeChanged -= HandleAppDisplayModeChanged;
		}
			
		protected override bool PerformCollisionDetection()
		{
			ApplicationOptions_t aApplicationOptions = null;
			
			aApplicationOptions = Global.GetUserSettings().ApplicationOptions;
			// True only when the display mode is not eData and the view mode is neither eOff nor
			// eOn.
			return (aApplicationOptions.AppDisplayMode != ApplicationOptions_t.AppDisplayMode_t.eData && Global.GetUserSettings().OnScreenControlViewMode() != OnscreenControl_t.ViewMode_t.eOff && Global.GetUserSettings().OnScreenControlViewMode() != OnscreenControl_t.ViewMode_t.eOn);
		}
		
		protected override bool ShouldShowControl()
		{
			ApplicationOptions_t aApplicationOptions = null;
			
			aApplicationOptions = Global.GetUserSettings().ApplicationOptions;
			// For example, display mode eMap with view mode eOff shows the control only while the
			// pointer is over the view and inside the control's bounds; eOn shows it in map modes
			// whatever the pointer does.
			return ((aApplicationOptions.AppDisplayMode == ApplicationOptions_t.AppDisplayMode_t.eMap || aApplicationOptions.AppDisplayMode == ApplicationOptions_t.AppDisplayMode_t.eMapWithFilters) && (Global.GetUserSettings().OnScreenControlViewMode() == OnscreenControl_t.ViewMode_t.eOn || (Global.GetUserSettings().OnScreenControlViewMode() == OnscreenControl_t.ViewMode_t.eOff && mMouseInControlBounds && mMouseOverView)));
		}
		
		private void HandleAppDisplayModeChanged(ApplicationOptions_t.AppDisplayMode_t aOldAppDisplayMode, ApplicationOptions_t.AppDisplayMode_t aAppDisplayMode)
		{
			UpdateControlVisibility();
		}
		
		private void HandleViewModeChanged()
		{
			UpdateControlVisibility();
		}
						
		/// <summary>
		/// The try block is empty, so Dispose only passes on to the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if	(disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
