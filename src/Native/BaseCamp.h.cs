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
    }
}
