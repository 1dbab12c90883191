namespace Native
{
    internal partial class NotifierHandle : System.IDisposable
    {
        /// <summary>
        /// Raw native pointer owned by this wrapper; null means nothing is held.
        /// </summary>
        private unsafe iou.Notifier_t* mPtr;
        /// <summary>
        /// Sentinel distinct from null and from any real pointer, used to mark a handle whose
        /// native object was released by finalization.
        /// </summary>
        private static unsafe void* mcFinalizedPtr = (void*)(-1);
        
        /// <summary>
        /// Standard dispose pattern: the explicit path destroys the native object, while the
        /// finalizer path takes a separate route because other managed objects may already be gone.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                this.DestroyHandle();
            }
            else {
                this.FinalizeHandle();
            }
        }

        /// <summary>
        /// Suppressing finalization after an explicit dispose keeps the native object from being
        /// released a second time by the finalizer.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public unsafe NotifierHandle()
        {
            this.mPtr = null;
        }

        /// <summary>
        /// Releasing the held object and storing null leaves the wrapper reusable rather than
        /// disposed.
        /// </summary>
        public unsafe void Reset()
        {
            this.Reset(null);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(iou.Notifier_t* aPtr)
        {
            iou.Notifier_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
            Reset((iou.Notifier_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((iou.Notifier_t*)mcFinalizedPtr);
        }
    }

    internal partial class SoftwareUpdateObserverHandle2 : System.IDisposable
    {
        /// <summary>
        /// Same ownership rules as NotifierHandle: null when empty, the sentinel below after
        /// finalization.
        /// </summary>
        private unsafe bc.SoftwareUpdateObserver_t* mPtr;
        private static unsafe void* mcFinalizedPtr = (void*)(-1);

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                this.DestroyHandle();
            }
            else {
                this.FinalizeHandle();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public unsafe SoftwareUpdateObserverHandle2()
        {
            this.mPtr = null;
        }

        public unsafe void Reset()
        {
            this.Reset(null);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.SoftwareUpdateObserver_t* aPtr)
        {
            bc.SoftwareUpdateObserver_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
            Reset((bc.SoftwareUpdateObserver_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((bc.SoftwareUpdateObserver_t*)mcFinalizedPtr);
        }
    }

    internal partial class BpwHandle : System.IDisposable
    {
        /// <summary>
        /// Owns one native viewport state; null means empty.
        /// </summary>
        private unsafe bc.ViewportState* mPtr;
        private static unsafe void* mcFinalizedPtr = (void*)(-1);

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                this.DestroyHandle();
            }
            else {
                this.FinalizeHandle();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public unsafe BpwHandle()
        {
            this.mPtr = null;
        }

        public unsafe void Reset()
        {
            this.Reset(null);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.ViewportState* aPtr)
        {
            bc.ViewportState* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
            Reset((bc.ViewportState*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((bc.ViewportState*)mcFinalizedPtr);
        }
    }

    internal partial class BpxHandle : System.IDisposable
    {
        /// <summary>
        /// Owns one native layer state; null means empty.
        /// </summary>
        private unsafe bc.LayerState* mPtr;
        private static unsafe void* mcFinalizedPtr = (void*)(-1);

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                this.DestroyHandle();
            }
            else {
                this.FinalizeHandle();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public unsafe BpxHandle()
        {
            this.mPtr = null;
        }

        public unsafe void Reset()
        {
            this.Reset(null);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.LayerState* aPtr)
        {
            bc.LayerState* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
            Reset((bc.LayerState*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((bc.LayerState*)mcFinalizedPtr);
        }
    }

    internal partial class AppDatabaseHandle : System.IDisposable
    {
        /// <summary>
        /// Owns the native application database; the operators below let callers test whether one
        /// is held.
        /// </summary>
        private unsafe gfi.AppDatabase_t* mPtr;
        private static unsafe void* mcFinalizedPtr = (void*)(-1);

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                this.DestroyHandle();
            }
            else {
                this.FinalizeHandle();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public unsafe AppDatabaseHandle()
        {
            this.mPtr = null;
        }

        public unsafe void Reset()
        {
            this.Reset(null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public unsafe string op_Implicit()
        {
            // Returns one of two interop strings instead of a bool, so the result is a truth
            // marker for the held pointer, not a description of the database.
            string result = ((this.mPtr != null) ? Interop._detail_class._safe_true : Interop._detail_class._safe_false);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool op_LogicalNot()
        {
            // True when no database is held; the finalized sentinel is not null, so it counts as
            // held here.
            bool result = (this.mPtr == null);
            return result;
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(gfi.AppDatabase_t* aPtr)
        {
            gfi.AppDatabase_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
            Reset((gfi.AppDatabase_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((gfi.AppDatabase_t*)mcFinalizedPtr);
        }
    }

    internal partial class UnlockWindowHandle : System.IDisposable
    {
        /// <summary>
        /// This wrapper has no Reset, so it can only be emptied by disposal.
        /// </summary>
        private unsafe bc.UnlockWindowHandler_t* mPtr;
        private static unsafe void* mcFinalizedPtr = (void*)(-1);

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                this.DestroyHandle();
            }
            else {
                this.FinalizeHandle();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public unsafe UnlockWindowHandle()
        {
            this.mPtr = null;
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.UnlockWindowHandler_t* aPtr)
        {
            bc.UnlockWindowHandler_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DestroyHandle()
        {
            Reset((bc.UnlockWindowHandler_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((bc.UnlockWindowHandler_t*)mcFinalizedPtr);
        }
    }
}
