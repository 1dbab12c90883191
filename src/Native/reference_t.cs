using System;

namespace Native
{
    internal partial class DeviceFileHandle : IDisposable
    {
        private unsafe gdx.DorlerenDeviceFileIntf_t* mPtr;

        public unsafe DeviceFileHandle(DeviceFileHandle rhs)
        {
            // Shares the other handle's pointer, so the reference count goes up in Init.
            mPtr = rhs.Get();

            Init();
        }

        public unsafe DeviceFileHandle(Globals.GloDeviceFileSlot* p)
        {
            mPtr = Module1.GetDeviceFileInterface(p);

            Init();
        }

        public unsafe gdx.DorlerenDeviceFileIntf_t* Get()
        {
            return mPtr;
        }

        private unsafe void Init()
        {
            // A null interface pointer is held without being counted.
            if (mPtr != null)
            {
                Module1.AddReference((Globals.RefCounter_t*)mPtr);
            }
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                DisposeNative();
            }
            else
            {
                // On the finalizer thread only FinalizeNative runs; DisposeNative is for Dispose
                // called from code.
                FinalizeNative();
            }
        }

        ~DeviceFileHandle()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead.
        /// </summary>
        public unsafe void Reset(gdx.DorlerenDeviceFileIntf_t* aPtr)
        {
            gdx.DorlerenDeviceFileIntf_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DisposeNative()
        {
            Reset((gdx.DorlerenDeviceFileIntf_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((gdx.DorlerenDeviceFileIntf_t*)null);
        }
    }

    internal partial class DeviceAdvLogPublisherHandle : IDisposable
    {
        private unsafe adv.DeviceAdvLogPublisher_t* mPtr;
        private static unsafe void* mcFinalizedPtr;

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                DisposeNative();
            }
            else
            {
                FinalizeNative();
            }
        }

        ~DeviceAdvLogPublisherHandle()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static unsafe DeviceAdvLogPublisherHandle()
        {
            // All bits set (-1) works as a marker value that a real pointer will not have.
            mcFinalizedPtr = new IntPtr(-1).ToPointer();
        }

        public unsafe DeviceAdvLogPublisherHandle()
        {
            // Starts empty. Reset() passes null to the Reset(pointer) overload.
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
        public unsafe void Reset(adv.DeviceAdvLogPublisher_t* aPtr)
        {
            adv.DeviceAdvLogPublisher_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DisposeNative()
        {
            Reset((adv.DeviceAdvLogPublisher_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((adv.DeviceAdvLogPublisher_t*)mcFinalizedPtr);
        }
    }

    internal partial class GeocacheVisitsHandle : IDisposable
    {
        private unsafe bc.GeocacheVisitsController_t* mPtr;
        private static unsafe void* mcFinalizedPtr;

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                DisposeNative();
            }
            else
            {
                FinalizeNative();
            }
        }

        ~GeocacheVisitsHandle()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static unsafe GeocacheVisitsHandle()
        {
            // Same -1 marker value as DeviceAdvLogPublisherHandle, one per handle type.
            mcFinalizedPtr = new IntPtr(-1).ToPointer();
        }

        public unsafe GeocacheVisitsHandle()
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
        public unsafe void Reset(bc.GeocacheVisitsController_t* aPtr)
        {
            bc.GeocacheVisitsController_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DisposeNative()
        {
            Reset((bc.GeocacheVisitsController_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((bc.GeocacheVisitsController_t*)mcFinalizedPtr);
        }
    }
}
