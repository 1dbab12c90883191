using System;
using System.Runtime.InteropServices;
using System.Drawing;
using ap;

namespace Native
{
    internal partial class FontHandle : IDisposable
    {
        /// <summary>
        /// Owned font; replacing it through Reset disposes the previous one unless the same
        /// instance is passed back.
        /// </summary>
        private Font mHandle;

        public FontHandle(Font aHandle)
        {
            mHandle = aHandle;
        }

        // Destructor
        ~FontHandle()
        {
            Dispose(false);
        }

        public Font Get()
        {
            Font returnValue = mHandle;
            return returnValue;
        }

        /// <summary>
        /// Explicit disposal runs OnDispose; the finalizer path runs OnFinalize instead, so managed
        /// objects are only touched when disposing is true.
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
        /// Passing the current font again leaves it alive; passing null disposes the held font and
        /// leaves the holder empty.
        /// </summary>
        public void Reset(Font aHandle)
        {
            if (aHandle != mHandle && mHandle != null)
            {
                if (mHandle != null)
                {
                    mHandle.Dispose();
                }
            }
            mHandle = aHandle;
        }

        public void Reset()
        {
            Reset(null);
        }

        public FontHandle()
        {
        }

        /// <summary>
        /// Explicit dispose: disposes the held object and leaves the holder empty.
        /// </summary>
        private void OnDispose()
        {
            Reset((Font)null);
        }

        /// <summary>
        /// Finalizer: the held object is managed and finalizes itself, so the holder only lets go of it.
        /// </summary>
        private void OnFinalize()
        {
            mHandle = null;
        }

        /// <summary>
        /// The held object, for member access (operator->).
        /// </summary>
        public Font op_MemberSelection()
        {
            return mHandle;
        }
    }
}
