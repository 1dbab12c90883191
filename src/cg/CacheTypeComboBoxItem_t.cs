/*
 * Pairs a cache type code, stored as an int, with a name that ToString returns.
 */
namespace cg {
	internal class CacheTypeComboBoxItem_t {
		public int mOpenCacheType;
		public string mName;
		public CacheTypeComboBoxItem_t(uint aCacheType, string aCacheTypeName) {
			// In an unchecked context, codes above 2147483647 wrap around to negative ints.
			mOpenCacheType = ((int)(aCacheType));
			mName = aCacheTypeName;
		}
		public override System.String ToString() {
			string result = mName;
			return result;
		}
	}
}
