using System;
namespace Native {
    /// <summary>
    /// Managed handle to a native mini-map observer object. Implements the
    /// Dispose pattern so that it can be used with the C# using statement.
    /// </summary>
    internal unsafe partial class MiniMapObserverHandle : IDisposable {
        /// <summary>
        /// Marker value for a pointer whose native object has been finalized.
        /// </summary>
        static void* mcFinalizedPtr = (void *)-1;

        /// <summary>
        /// Null means no native object is held; mcFinalizedPtr marks one already finalized, so the
        /// two states stay distinct.
        /// </summary>
        private bc.MiniMapObserver_t* mPtr;

        /// <summary>
        /// Default constructor. Leaves the pointer uninitialized.
        /// </summary>
        public MiniMapObserverHandle() {
            mPtr = null;
        }

        /// <summary>
        /// Resets the current instance's pointer.
        /// </summary>
        public void Reset() { Reset(null); }

        /// <summary>
        /// Releases the native object. The typical calling pattern is:
        /// <code>using(object){ // Block}</code>
        /// However you can also call Dispose() manually if need be.
        /// </summary>
        /// <param name="disposing">True when called from Dispose(), false when finalizing.</param>
        protected virtual void Dispose(bool disposing) {
            // Only the explicit Dispose path reaches ReleaseMiniMapObserverOnDispose; the finalizer path gets ReleaseMiniMapObserverOnFinalize.
            if (disposing) {
                ReleaseMiniMapObserverOnDispose();
            }
            else {
                ReleaseMiniMapObserverOnFinalize();
            }
        }
        public void Dispose() {
            Dispose(true);
            // Keeps the runtime from finalizing this instance again once it has been disposed
            // explicitly.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.MiniMapObserver_t* aPtr)
        {
            bc.MiniMapObserver_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseMiniMapObserverOnDispose()
        {
            Reset((bc.MiniMapObserver_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void ReleaseMiniMapObserverOnFinalize()
        {
            Reset((bc.MiniMapObserver_t*)mcFinalizedPtr);
        }
    }
}
