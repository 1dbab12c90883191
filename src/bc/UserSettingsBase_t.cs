using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace bc
{
	/// <summary>
	/// The part of the user settings that loads the application options, tells a first run after
	/// an install or an upgrade, and sets the time zone settings that UpdateTimeZone applies.
	/// </summary>
	partial class UserSettingsBase_t
	{
		#region Constructors

		/// <summary>
		/// Loads the options. A run whose version differs from the one recorded is a first run: after
		/// an install when none was recorded ("None"), after an upgrade otherwise, and then the
		/// settings of the previous version are taken over.
		/// </summary>
		protected UserSettingsBase_t()
		{
			mOptions = new ApplicationOptions_t();

			string  version = Application.ProductVersion;
			string  previousVersion = mOptions.PreviousVersionString;

			if (previousVersion != version)
			{
				if (previousVersion == "None")
				{
					mIsFirstRunAfterInstall = true;
				}
				else
				{
					mIsFirstRunAfterUpgrade = true;
					mOptions.Upgrade();
				}

				mOptions.PreviousVersionString = version;
				mOptions.Save();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets whether times are shown in the computer's time zone; true when that changed it.
		/// </summary>
		public unsafe bool  UseLocalTimeZone(bool  aUseLocalTimeZone)
		{
			if (UseLocalTimeZone() == aUseLocalTimeZone)
			{
				return false;
			}

			Module1.SetUseLocalTimeZone(Module1.GetRegistry(), aUseLocalTimeZone);

			return true;
		}

		/// <summary>
		/// Sets the time zone used when the local one is not; true when that changed it. A null zone
		/// leaves the setting as it is.
		/// </summary>
		public unsafe bool  CustomTimeZone(TimeZoneInfo  aCustomTimeZone)
		{
			if (aCustomTimeZone == null || CustomTimeZone().Id == aCustomTimeZone.Id)
			{
				return false;
			}

			Module1.SetCustomTimeZoneId(Module1.GetRegistry(), aCustomTimeZone.Id);

			return true;
		}

		/// <summary>
		/// Whether maps and mass storage devices are shown with the chart icons: the value
		/// UseChartIcon (a DWORD) under the program's key, off when absent.
		/// </summary>
		public bool  UseChartIcon()
		{
			using (RegistryKey  key = Registry.CurrentUser.OpenSubKey("Software\\HomePort"))
			{
				return key?.GetValue("UseChartIcon") is int  value && value != 0;
			}
		}

		#endregion
	}
}
