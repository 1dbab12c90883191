using System;

namespace Native
{
    /// <summary>
    /// Holds a native vector (geo.Vector_t: a direction and a length), for example the leg from
    /// one route point to the next; an empty handle holds none. The handle owns the object:
    /// disposing or finalizing it frees the memory through Module1.@delete.
    /// </summary>
    internal class Vector : IDisposable
    {
        public unsafe Vector()
        {
            mPtr = null;
        }

        public unsafe Vector(geo.Vector_t* aPtr)
        {
            mPtr = aPtr;
        }

        ~Vector()
        {
            Dispose(false);
        }

        /// <summary>
        /// The held pointer, or null when the handle is empty.
        /// </summary>
        public unsafe geo.Vector_t* Get()
        {
            return mPtr;
        }

        private unsafe void Free()
        {
            if (mPtr != null)
            {
                Module1.@delete(mPtr);
                mPtr = null;
            }
        }

        protected virtual void Dispose(bool aDisposing)
        {
            Free();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe geo.Vector_t* mPtr;
    }
}
