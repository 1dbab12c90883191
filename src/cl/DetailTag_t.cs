/*
 * Stores a detail level passed in at construction and returns it unchanged through the DetailLevel
 * property.
 */
namespace cl {
	internal class DetailTag_t {
		private gcs.DetailLevel_t mDetailLevel;
		public DetailTag_t(gcs.DetailLevel_t aDetailLevel) {
			mDetailLevel = aDetailLevel;
		}
		public gcs.DetailLevel_t DetailLevel {
			get {
				gcs.DetailLevel_t result = mDetailLevel;
				return result;
			}
		}
	}
}
