/*
 * Holds user-scoped settings for the geotag wizard on top of ApplicationSettingsBase. Each
 * property reads and writes the base indexer under its own name as key. The attributes supply
 * defaults and string serialization, and values persist only when Save is called.
 */
using System;
using System.Configuration;

namespace bc
{
	[global::System.Reflection.DefaultMember("Item")]
	internal class GeoTagOptions_t : global::System.Configuration.ApplicationSettingsBase
	{
		[global::System.Configuration.DefaultSettingValue("")]
		[global::System.Configuration.UserScopedSetting]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string GeoTagDirectory
		{
			get
			{
				string geoTagDirectory = (string)this["GeoTagDirectory"];
				return geoTagDirectory;
			}
			set
			{
				this["GeoTagDirectory"] = value;
			}
		}

		/// <summary>
		/// Defaults to true. The getter converts the stored object with Convert.ToBoolean, so a
		/// string value such as "true" also reads as a bool.
		/// </summary>
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.UserScopedSetting]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool CreateWaypoints
		{
			get
			{
				bool createWaypoints = Convert.ToBoolean(this["CreateWaypoints"]);
				return createWaypoints;
			}
			set
			{
				this["CreateWaypoints"] = value;
			}
		}

		public GeoTagOptions_t()
		{
		}
	}
}
