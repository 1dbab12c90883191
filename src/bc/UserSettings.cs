using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Api = global::Module1;

namespace bc
{
	#region UserSettingsBase_t

	partial class UserSettingsBase_t
	{
		#region Events

		public event UserSettingsEventHandler_t  TimeZoneChanged;

		public event UserSettingsEventHandler_t  GlobalTimeControlOptionChanged;

		#endregion

		#region Properties

		public bool  IsFirstRunAfterInstall { get { return mIsFirstRunAfterInstall; } }

		public bool  IsFirstRunAfterUpgrade { get { return mIsFirstRunAfterUpgrade; } }

		public bool  IsValid { get { return mOptions != null; } }

		public ApplicationOptions_t  ApplicationOptions { get { return mOptions; } }

		#endregion

		#region Methods

		public bool  AppVersionChanged()
		{
			return IsFirstRunAfterInstall || IsFirstRunAfterUpgrade;
		}

		public void  IsDisplayGroupCollapsed(DisplayGroup_t aDisplayGroup, bool  aIsCollapsed)
		{
			// Only a missing key or a different value is written, so repeated calls with the same
			// state never trigger a Save.
			if (mOptions.IsDisplayGroupCollapsed == null)
			{
				mOptions.IsDisplayGroupCollapsed = new Dictionary<string, bool>();
			}

			if (!mOptions.IsDisplayGroupCollapsed.ContainsKey(aDisplayGroup.ToString()) || mOptions.IsDisplayGroupCollapsed[aDisplayGroup.ToString()] != aIsCollapsed)
			{
				mOptions.IsDisplayGroupCollapsed[aDisplayGroup.ToString()] = aIsCollapsed;

				mOptions.Save();
			}
		}

		public bool  IsDisplayGroupCollapsed(DisplayGroup_t aDisplayGroup)
		{
			// The dictionary can be null in the loaded options, so it is created here before any
			// lookup, and a group that has never been recorded reads as expanded (false).
			if (mOptions.IsDisplayGroupCollapsed == null)
			{
				mOptions.IsDisplayGroupCollapsed = new Dictionary<string, bool>();
			}

			return mOptions.IsDisplayGroupCollapsed.ContainsKey(aDisplayGroup.ToString()) ? mOptions.IsDisplayGroupCollapsed[aDisplayGroup.ToString()] : false;
		}

		public unsafe bool  UseLocalTimeZone()
		{
			return *(byte*)Api.GetWindowStateValue((win.WindowState*)Api.GetRegistryHeader(Api.GetRegistry())) != 0;
		}

		public void  UseGlobalTimeControl(bool  aUseGlobalTimeControl)
		{
			// An unchanged value returns early, so no Save happens and the event does not fire.
			if (UseGlobalTimeControl() == aUseGlobalTimeControl)
			{
				return;
			}

			ApplicationOptions.UseGlobalTimeControl = aUseGlobalTimeControl;

			ApplicationOptions.Save();

			// notify anyone who is registered for this event.
			UserSettingsEventHandler_t  handler = GlobalTimeControlOptionChanged;
			if (handler != null)
			{
				handler();
			}
		}

		public bool  UseGlobalTimeControl()
		{
			return ApplicationOptions.UseGlobalTimeControl;
		}

		public void  UpdateTimeZone(bool  aUseLocalTimeZone, TimeZoneInfo  aCustomTimeZone)
		{
			bool  timeZoneChanged = false;
			// Both setters run on every call, and neither is skipped by the || short circuit
			// because the call comes first; TimeZoneChanged fires once if either one reports a
			// change.
			timeZoneChanged = UseLocalTimeZone(aUseLocalTimeZone) || timeZoneChanged;
			timeZoneChanged = CustomTimeZone(aCustomTimeZone) || timeZoneChanged;

			if (timeZoneChanged)
			{
				UserSettingsEventHandler_t  handler = TimeZoneChanged;
				if (handler != null)
				{
					handler();
				}
			}
		}

		/// <summary>
		/// The zone's offset now, daylight saving included. For example, a zone with a base offset
		/// of minus five hours yields -04:00 while its daylight saving time is in force.
		/// </summary>
		public TimeSpan  UtcOffset()
		{
			return TimeZone().GetUtcOffset(DateTime.UtcNow);
		}

		public unsafe Globals.TimeSpan_t*  GloUtcOffset(Globals.TimeSpan_t* aValue)
		{
			Api.SetTimeSpanSeconds(aValue, UtcOffset());

			return aValue;
		}

		public string  UtcOffsetString()
		{
			return Api.FormatUtcOffset(UtcOffset());
		}

		/// <summary>
		/// The custom zone is consulted only when the local-zone flag is off.
		/// </summary>
		public TimeZoneInfo  TimeZone()
		{
			return UseLocalTimeZone() ? TimeZoneInfo.Local : CustomTimeZone();
		}

		/// <summary>
		/// The local zone is loaded first so that tz already holds a usable value when the saved id
		/// is missing or names a zone this machine does not have.
		/// </summary>
		public unsafe TimeZoneInfo  CustomTimeZone()
		{
			TimeZoneInfo  tz = null;
			string  id = null;

			// first, assume that the id is the local time zone id.
			tz = TimeZoneInfo.Local;
			id = tz.Id;

			// see if there is an id saved off to use.
			if (Api.IsOffset96Set((Windows2.SessionState*)Api.GetRegistryNodeA(Api.GetRegistry())))
			{
				id = Api.ToManagedString(Api.GetSessionStateValue((Windows2.SessionState*)Api.GetRegistryNodeA(Api.GetRegistry())));
			}

			// now, try to load the tz based on the id.
			try
			{
				// This throws TimeZoneNotFoundException for an unknown id; in that case the local
				// zone from above is returned.
				tz = TimeZoneInfo.FindSystemTimeZoneById(id);
			}
			catch (TimeZoneNotFoundException)
			{
				// use the currently initialized value.
				// it is important that tz has been initialized to the default time zone, because
				// this leave tz in a proper state.
			}

			return tz;
		}

		#endregion

		#region Member variables

		private ApplicationOptions_t  mOptions;

		private bool  mIsFirstRunAfterInstall;

		private bool  mIsFirstRunAfterUpgrade;

		#endregion
	}

	#endregion

	#region UserSettings_t

	/// <summary>
	/// A singleton to manage user setting information
	/// </summary>
	class UserSettings_t : UserSettingsBase_t
	{
		#region Events

		public event UserSettingsEventHandler_t  OnScreenControlViewModeChanged;

		public event UserSettingsEventHandler_t  RoutesCenterMapChanged;

		public event UserSettingsEventHandler_t  RoutesAdvancedViewChanged;

		#endregion

	/*****************************************************************************
		Singleton management
	*****************************************************************************/

	#region static

		/// <summary>
		/// Return the singleton instance
		/// </summary>
		/// <returns>Instance of UserSettings_t</returns>
		public static UserSettings_t  Instance
		{
			// This is double-checked locking. The outer check avoids taking the lock once the
			// instance exists, and the inner check stops two threads that both saw null from each
			// building an instance.
			get
			{
				if (mInstance == null)
				{
					lock (mSyncLock)
					{
						if (mInstance == null)
						{
							mInstance = new UserSettings_t();
						}
					}
				}

				return mInstance;
			}
		}

	#endregion

		#region Constructors

		/// <summary>
		/// Initializes the settings file object
		/// </summary>
		UserSettings_t()
		{
			// The dialog implementation needs an owner form, so it stays null until Initialize is
			// called. ShowDialog and the Show*Panel methods fail until then.
			mImpl = null;

			FolderDataListHeaderOptions_t  managedHeaderOptions = null;
			FindOptions_t  managedFindOptions = null;
			DisplayGroupManagerOptions_t  managedDisplayGroupOptions = null;

			// Upgrade migration runs only on the first run after an upgrade, but the periodic
			// checks also run on the first run after an install.
			if (IsFirstRunAfterInstall || IsFirstRunAfterUpgrade)
			{
				if (IsFirstRunAfterUpgrade)
				{
					managedDisplayGroupOptions = new DisplayGroupManagerOptions_t();
					managedDisplayGroupOptions.Upgrade();
					managedDisplayGroupOptions.Save();

					managedFindOptions = new FindOptions_t();
					managedFindOptions.Upgrade();
					managedFindOptions.Save();

					managedHeaderOptions = new FolderDataListHeaderOptions_t();
					managedHeaderOptions.Upgrade();
					managedHeaderOptions.Save();
				}

				// peform any checks that should be done periodically.
				PerformPeriodicChecks();
			}
		}

		#endregion

		#region Properties

		public bool  RoutesCenterMap
		{
			get
			{
				return ApplicationOptions.AutoCenterMapForRoutes;
			}

			// The value is not saved here, and the event fires even when the new value is the same
			// as the current one.
			set
			{
				ApplicationOptions.AutoCenterMapForRoutes = value;
				UserSettingsEventHandler_t  handler = RoutesCenterMapChanged;
				if (handler != null)
				{
					handler();
				}
			}
		}

		public bool  RoutesAdvancedView
		{
			get
			{
				return ApplicationOptions.AdvancedViewForRoutes;
			}

			set
			{
				ApplicationOptions.AdvancedViewForRoutes = value;
				UserSettingsEventHandler_t  handler = RoutesAdvancedViewChanged;
				if (handler != null)
				{
					handler();
				}
			}
		}

		#endregion

		/*****************************************************************************
	        Member function definitions
		*****************************************************************************/

		/// <summary>
		/// Creates the implementation that shows the settings dialog
		/// </summary>
		/// <param name="aOwner">The form that owns the dialog</param>
		/// <param name="aSoftwareUpdateManager">The software update manager</param>
		public unsafe void  Initialize(Form aOwner, upd.SoftwareUpdateManager_t* aSoftwareUpdateManager)
		{
			mImpl = new UserSettingsImpl_t(aOwner, ApplicationOptions, aSoftwareUpdateManager);
		}

		#region Methods

		public void  ShowDialog()
		{
			mImpl.ShowDialog();
		}

		public void  ShowUpdateOptionPanel()
		{
			mImpl.ShowUpdateOptionPanel();
		}

		public void  ShowActivityProfilesPanel(int aProfileId)
		{
			mImpl.ShowActivityProfilesPanel(aProfileId);
		}

		public void  ShowActivityProfilesPanel()
		{
			mImpl.ShowActivityProfilesPanel();
		}

		public void  ShowUnitsPanel()
		{
			mImpl.ShowUnitsPanel();
		}

		public void  ShowTimeOptionPanel()
		{
			mImpl.ShowTimeOptionPanel();
		}

		public void  OnScreenControlViewMode(OnscreenControl_t.ViewMode_t  aViewMode)
		{
			// As with the route properties, there is no change check and no Save, so listeners are
			// notified on every call.
			ApplicationOptions.ViewMode = aViewMode;
			UserSettingsEventHandler_t  handler = OnScreenControlViewModeChanged;
			if (handler != null)
			{
				handler();
			}
		}

		public OnscreenControl_t.ViewMode_t  OnScreenControlViewMode()
		{
			return ApplicationOptions.ViewMode;
		}

		/// <summary>
		/// Peform any periodic checks that are required.
		/// </summary>
		public void  PerformPeriodicChecks()
		{
			// The options are saved after the changes are applied so that any changes made by the
			// call persist.
			Api.ApplyApplicationOptions(ApplicationOptions);

			ApplicationOptions.Save();
		}

		#endregion

		#region Member variables

		/*****************************************************************************
	        Static member variable definitions
		*****************************************************************************/
		private static UserSettings_t  mInstance;

		private static readonly object  mSyncLock = new object();
		/*****************************************************************************
	        Member variable definitions
		*****************************************************************************/

		private UserSettingsImpl_t mImpl;

		#endregion
	}

	#endregion
}
