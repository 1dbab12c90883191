namespace bc
{
	/// <summary>
	/// Helpers the find screens share: opening a web page and the shown name of a search type.
	/// </summary>
	internal static class GlobalFunctions
	{
		/// <summary>
		/// Opens the page in the user's browser (Module1.OpenUrl); false when it could not.
		/// </summary>
		public static bool OpenUrl(string aUrl)
		{
			return Module1.OpenUrl(aUrl);
		}

		/// <summary>
		/// The heading of a search type's results, in the user's language.
		/// </summary>
		public static string GetSearchTypeName(SearchType_t aSearchType)
		{
			string lName;
			switch (aSearchType)
			{
				case SearchType_t.ePoint: lName = "Points of Interest"; break;
				case SearchType_t.eAddress: lName = "Addresses"; break;
				case SearchType_t.eGeocache: lName = "Geocaches"; break;
				case SearchType_t.eNamedTrail: lName = "Named Trails"; break;
				case SearchType_t.eAdventure: lName = "Adventures"; break;
				case SearchType_t.eConnectActivity: lName = "Activities"; break;
				case SearchType_t.eUserData: lName = "User Data"; break;
				case SearchType_t.eYelp: lName = "Yelp"; break;
				default: lName = "Results"; break;
			}
			return Module1.GetResManager2().GetString(lName);
		}
	}
}
