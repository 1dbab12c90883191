/*
 * A mini-map view over MapView2dBase_t that holds a native observer handle and, on explicit
 * disposal, releases its components, then the base view, then the observer.
 */
using System.ComponentModel;

namespace bc {
    internal unsafe partial class MiniMap_t : MapView2dBase_t {
        private System.ComponentModel.Container components = null;

        public void ScreenSizeChanged() {}

        private readonly Native.MiniMapObserverHandle mObserver;

        private MiniMapHandTool_t mHandTool;

        private map.GeoScaleIntf_t* mReferenceScale;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.CausesValidation = false;
            this.ResumeLayout(false);
        }
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                try {
                    if (this.components != null) {
                        this.components.Dispose();
                    }
                }
                finally {
                    // The nested finally blocks make sure mObserver is disposed even if disposing
                    // the components or the base throws.
                    try {
                        base.Dispose(disposing);
                    }
                    finally {
                        mObserver.Dispose();
                    }
                }
            }
            else {
                // The non-disposing path leaves mObserver untouched.
                base.Dispose(disposing);
            }
        }
    }
}
