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
    }
}
