/*
 * Stores three user-scoped search settings through ApplicationSettingsBase, each serialized as a
 * string and read back through the settings indexer. The getters convert the stored value on every
 * read, so SearchSelection comes back as an int and the other two as strings.
 */
using NativeStd;
using System;
using System.Configuration;

namespace bc
{
	//================================================================
	internal class FindOptions_t : ApplicationSettingsBase
	{
		public const string cListDelimeter = ">:)>";
		public const string cUseDefaultSearchFilters = "UseDefault";



		[UserScopedSetting()]
		[DefaultSettingValue("-1")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public int SearchSelection
		{
			get
			{
				int num = Convert.ToInt32((this)["SearchSelection"]);
				return num;
			}
			set
			{
				(this)["SearchSelection"] = value;
			}
		}
		
		[UserScopedSetting()]
		[DefaultSettingValue("")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public string RecentSearches
		{
			get
			{
				string str = (this)["RecentSearches"].ToString();
				return str;
			}
			set
			{
				(this)["RecentSearches"] = value;
			}
		}
		
		/// <summary>
		/// The default equals cUseDefaultSearchFilters, so a fresh setting reads back as that
		/// marker value.
		/// </summary>
		[UserScopedSetting()]
		[DefaultSettingValue("UseDefault")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public string SearchFilters
		{
			get
			{
				string str = (this)["SearchFilters"].ToString();
				return str;
			}
			set
			{
				(this)["SearchFilters"] = value;
			}
		}
	} // class FindOptions_t
} // namespace bc
