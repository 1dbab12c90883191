using System;

namespace Native {
    /// <summary>
    /// Managed owner of a native user grid.
    /// </summary>
    internal unsafe partial class GridHandle : IDisposable {
        /// <summary>
        /// Marker value -1 that can never be a real allocation; it is set once in the static
        /// constructor.
        /// </summary>
        private static void* mcFinalizedPtr;
        private geo.UserGrid_t* mPtr;

        static GridHandle() {
            mcFinalizedPtr = (void*)-1;
        }

        public GridHandle() {
            mPtr = null;
        }

        /// <summary>
        /// The finalizer path uses ReleaseOnFinalize instead of the dispose path.
        /// </summary>
        ~GridHandle() {
            Dispose(false);
        }

        protected virtual void Dispose(bool aDisposing) {
            if (aDisposing) {
                ReleaseOnDispose();
            } else {
                ReleaseOnFinalize();
            }
        }

        public void Dispose() {
            Dispose(true);
            // After an explicit Dispose the finalizer is not needed, so a second release is
            // avoided.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(geo.UserGrid_t* aPtr)
        {
            geo.UserGrid_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void ReleaseOnDispose()
        {
            Reset((geo.UserGrid_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void ReleaseOnFinalize()
        {
            Reset((geo.UserGrid_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe geo.UserGrid_t* op_MemberSelection()
        {
            return mPtr;
        }
    }
}
