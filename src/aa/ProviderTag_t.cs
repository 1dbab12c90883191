/*
 * Reads a native provider's name and flags once, at construction, and exposes them as Id and as
 * the text ToString returns.
 */
namespace aa {
	internal class ProviderTag_t {
		private string mName;
		private ushort mId;
		public unsafe ProviderTag_t(gcs.Provider_t* aProvider) {
			mName = Module1.ToManagedString(Module1.ToProviderBase(aProvider));
			mId = Module1.ReadProviderFlags(aProvider);
		}
		public ushort Id {
			get {
				ushort result = mId;
				return result;
			}
		}
		public override System.String ToString() {
			string result = mName;
			return result;
		}
	}
}
