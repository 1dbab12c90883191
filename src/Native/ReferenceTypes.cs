using System.Runtime.InteropServices;
using System;
using ap;

namespace Native
{
    internal partial class NativeBiaPointerHolder : IDisposable
    {
        private unsafe bc.MapObject* mPtr;
        /// <summary>
        /// Shared sentinel of -1, distinct from null, used to tell a finalized holder from an empty
        /// one.
        /// </summary>
        private static unsafe void* mcFinalizedPtr;

        // Destructor
        ~NativeBiaPointerHolder()
        {
            Dispose(false);
        }

        /// <summary>
        /// Same split as the other holders: explicit disposal runs OnDispose, the finalizer runs
        /// OnFinalize.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The sentinel is assigned once per type in the static constructor, before any instance
        /// exists.
        /// </summary>
        static unsafe NativeBiaPointerHolder()
        {
            mcFinalizedPtr = (void*)-1;
        }
        public unsafe NativeBiaPointerHolder()
        {
            // A new holder starts empty; Reset with no argument returns it to that state.
            mPtr = null;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.MapObject* aPtr)
        {
            bc.MapObject* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void OnDispose()
        {
            Reset((bc.MapObject*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void OnFinalize()
        {
            Reset((bc.MapObject*)mcFinalizedPtr);
        }
    }

    internal partial class NativeFindManagerPointerHolder : IDisposable
    {
        private unsafe bc.FindManager_t* mPtr;
        private static unsafe void* mcFinalizedPtr;

        // Destructor
        ~NativeFindManagerPointerHolder()
        {
            Dispose(false);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static unsafe NativeFindManagerPointerHolder()
        {
            mcFinalizedPtr = (void*)-1;
        }
        public unsafe NativeFindManagerPointerHolder()
        {
            mPtr = null;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        // LogicalNot operator
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool op_LogicalNot()
        {
            bool returnValue = (mPtr == null);
            return returnValue;
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.FindManager_t* aPtr)
        {
            bc.FindManager_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void OnDispose()
        {
            Reset((bc.FindManager_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void OnFinalize()
        {
            Reset((bc.FindManager_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe bc.FindManager_t* op_MemberSelection()
        {
            return mPtr;
        }
    }

    internal partial class NativeFindManagerListenerPointerHolder : IDisposable
    {
        private unsafe bc.FindManagerListener_t* mPtr;
        private static unsafe void* mcFinalizedPtr;

        // Destructor
        ~NativeFindManagerListenerPointerHolder()
        {
            Dispose(false);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static unsafe NativeFindManagerListenerPointerHolder()
        {
            mcFinalizedPtr = (void*)-1;
        }
        public unsafe NativeFindManagerListenerPointerHolder()
        {
            mPtr = null;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.FindManagerListener_t* aPtr)
        {
            bc.FindManagerListener_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void OnDispose()
        {
            Reset((bc.FindManagerListener_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void OnFinalize()
        {
            Reset((bc.FindManagerListener_t*)mcFinalizedPtr);
        }
    }

    internal partial class NativeDatabasePointerHolder : IDisposable
    {
        /// <summary>
        /// Holds one reference count on the native database while mPtr is non-null.
        /// </summary>
        private unsafe gdb.Database_t* mPtr;

        // Destructor
        ~NativeDatabasePointerHolder()
        {
            Dispose(false);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe NativeDatabasePointerHolder()
        {
            mPtr = null;
        }

        /// <summary>
        /// Setting the same pointer is a no-op, so its count is neither released nor added twice.
        /// </summary>
        public unsafe void Set(gdb.Database_t* aPtr)
        {
            if (((IntPtr)aPtr).ToInt64() != ((IntPtr)mPtr).ToInt64())
            {
                if (mPtr != null)
                {
                    // The old reference is released before switching, so the previous database can
                    // be freed here.
                    Module1.ReleaseReference(&mPtr->mRefCounter);
                }
                mPtr = aPtr;
                // Takes a reference on the new pointer; null stays unreferenced.
                Init();
            }
        }

        private unsafe void Init()
        {
            if (mPtr != null)
            {
                Module1.AddReference(&mPtr->mRefCounter);
            }
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead.
        /// </summary>
        public unsafe void Reset(gdb.Database_t* aPtr)
        {
            gdb.Database_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void OnDispose()
        {
            Reset((gdb.Database_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void OnFinalize()
        {
            Reset((gdb.Database_t*)null);
        }
    }
}
