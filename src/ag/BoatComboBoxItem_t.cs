/*
 * Wraps a boat tag so that it displays by name: ToString and Text both read the tag's Name, and
 * Boat returns the tag itself.
 */
namespace ag {
	internal class BoatComboBoxItem_t {
		private bc.BoatTag_t mBoatTag;
		public BoatComboBoxItem_t(bc.BoatTag_t aBoatTag) {
			mBoatTag = aBoatTag;
		}
		public override System.String ToString() {
			string result = mBoatTag.Name;
			return result;
		}
		public string Text {
			get {
				string result = mBoatTag.Name;
				return result;
			}
		}
		public bc.BoatTag_t Boat {
			get {
				bc.BoatTag_t result = mBoatTag;
				return result;
			}
		}
	}
}
