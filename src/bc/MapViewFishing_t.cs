/*
 * A 2D map view of type Fishing, labelled from the "Fishing Chart" resource string. Shutdown,
 * layer creation and disposal all pass straight to CommonMapView2d_t, because DisposeComponents is
 * empty.
 */
using System.Runtime.InteropServices;
using System.Text;
using map;

namespace bc {
	internal class MapViewFishing_t : CommonMapView2d_t {

		public override void Shutdown() {
			base.Shutdown();
		}

		public override string DisplayLabel {
			get {
				// The label is looked up through the resource manager on every read.
				string ret = Module1.GetResManager().GetString("Fishing Chart");
				return ret;
			}
		}

		protected override MapViewType_t MapViewType {
			get {
				return MapViewType_t.Fishing;
			}
		}

    private void DisposeComponents() {
   	}

		protected override void CreateLayers() {
			base.CreateLayers();
		}

		public MapViewFishing_t() {
		}

		protected override void Dispose([In] [MarshalAs(UnmanagedType.U1)] bool aDisposing) {
         if (aDisposing) {
            try {
               this.DisposeComponents();
            } finally {
               base.Dispose(true);
            }
         } else {
            base.Dispose(false);
         }

   }


	}
}
