/*
 * Stores native pointers to a product selection and a map cache given at construction and
 * implements the dispose pattern; Dispose(bool) releases nothing, and nothing in this class frees
 * either pointer.
 */
namespace bc {
using System;
using System.Windows.Forms;

    unsafe internal class TrackEditor_t : IDisposable {
        unsafe internal TrackEditor_t (tdb.ProductSelection_t* aProductSelection, map.MapCache_t* aMapCache) {
            mProductSelection = aProductSelection;
            mMapCache = aMapCache;
        }

        unsafe protected virtual void Dispose (bool aDisposing) {
        }

        private tdb.ProductSelection_t* mProductSelection;
        private map.MapCache_t* mMapCache;
        #region IDisposable Members

        public void Dispose () {
            Dispose(true);

            // Take yourself off the Finalization queue
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
