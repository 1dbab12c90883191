/*
 * A map device type with no cleanup of its own, so disposal passes straight to MapDevice_t.
 */
namespace bc {
	using Native;

    class DorlerenCardMap_t : MapDevice_t {
        private string mDisplayName;
        private string mLinkName;

		private void Destruct() {
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				try {
					Destruct();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}
    }
}
