namespace bc {
	using System.Collections.Generic;
	using Native;
	using gdx;

	/// <summary>
	/// A singleton table that maps a part-number string to an integer. Dictionary.Add throws on a
	/// duplicate key, so every part number may appear only once.
	/// </summary>
	class DorlerenDevice_t : Singleton_t<DorlerenDevice_t> {
		private Dictionary<string, int> mGpsData2UserDataSync = new Dictionary<string, int>();

		private DorlerenDevice_t() {
			// Several part numbers can share one value, for example the six entries that follow
			// all map to 531.
			mGpsData2UserDataSync.Add("006-B0654-00", 511);

			mGpsData2UserDataSync.Add("006-B0604-00", 531);
			mGpsData2UserDataSync.Add("006-B0605-00", 531);
			mGpsData2UserDataSync.Add("006-B0606-00", 531);
			mGpsData2UserDataSync.Add("006-B0607-00", 531);
			mGpsData2UserDataSync.Add("006-B0793-00", 531);
			mGpsData2UserDataSync.Add("006-B0794-00", 531);

			mGpsData2UserDataSync.Add("006-B0537-00", 510);
			mGpsData2UserDataSync.Add("006-B0665-00", 510);
			mGpsData2UserDataSync.Add("006-B0666-00", 510);
			mGpsData2UserDataSync.Add("006-B0670-00", 510);
			mGpsData2UserDataSync.Add("006-B0721-00", 510);
			mGpsData2UserDataSync.Add("006-B0725-00", 510);

			mGpsData2UserDataSync.Add("006-B0936-00", 240);
			mGpsData2UserDataSync.Add("006-B0937-00", 240);
			mGpsData2UserDataSync.Add("006-B0954-00", 240);
			mGpsData2UserDataSync.Add("006-B0955-00", 240);

			mGpsData2UserDataSync.Add("006-B0832-00", 310);
		}

		/// <summary>
		/// The user-data-sync ids of the devices described so far, by part number.
		/// </summary>
		private Dictionary<string, int> mDeviceUserDataSync = new Dictionary<string, int>();

		/// <summary>
		/// Reads a device description (the XML text, or the path of its file) and, when it names
		/// one of the part numbers of the table, records that device's user-data-sync id.
		/// Descriptions that name none are left out.
		/// </summary>
		public void AddUserDataSync(string aDeviceXml) {
			if (string.IsNullOrEmpty(aDeviceXml)) {
				return;
			}
			System.Xml.XmlDocument document = new System.Xml.XmlDocument();
			try {
				if (System.IO.File.Exists(aDeviceXml)) {
					document.Load(aDeviceXml);
				}
				else {
					document.LoadXml(aDeviceXml);
				}
			}
			catch (System.Xml.XmlException) {
				return;
			}
			foreach (System.Xml.XmlNode node in document.SelectNodes("//text()")) {
				string value = node.Value.Trim();
				int syncId;
				if (mGpsData2UserDataSync.TryGetValue(value, out syncId)) {
					mDeviceUserDataSync[value] = syncId;
					return;
				}
			}
		}
	}
}
