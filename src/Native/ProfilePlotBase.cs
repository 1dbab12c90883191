using System;
using System.Windows.Forms;

namespace Native
{
    #region Wrappers
    internal partial class BrushHolder : IDisposable
    {
        /// <summary>
        /// Holds a SolidBrush for later drawing and releases it through the dispose pattern below.
        /// </summary>
        System.Drawing.SolidBrush mHandle;
        public BrushHolder(System.Drawing.SolidBrush aHandle)
        {
            mHandle = aHandle;
        }

        public System.Drawing.SolidBrush Get()
        {
            System.Drawing.SolidBrush careful = mHandle;
            return careful;
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false on the finalizer path, where
        /// other managed objects must not be touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed resources.
                DisposeHandle();
            }
            else
            {
                FinalizeHandle();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Call the protected version of Dispose with an argument that
            // signifies that it is being called from Dispose, so
            // managed resources as well as native ones can be released.
            Dispose(true);
            // Cleanup has already run, so the object is taken off the finalization queue.
            System.GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Explicit dispose: disposes the held object and leaves the holder empty.
        /// </summary>
        private void DisposeHandle()
        {
            if (mHandle != null)
            {
                mHandle.Dispose();
                mHandle = null;
            }
        }

        /// <summary>
        /// Finalizer: the held object is managed and finalizes itself, so the holder only lets go of it.
        /// </summary>
        private void FinalizeHandle()
        {
            mHandle = null;
        }
    }

    internal partial class StringFormatHolder : IDisposable
    {
        /// <summary>
        /// Same pattern as BrushHolder, applied to a StringFormat.
        /// </summary>
        System.Drawing.StringFormat mHandle;
        public StringFormatHolder(System.Drawing.StringFormat aHandle)
        {
            mHandle = aHandle;
        }

        public System.Drawing.StringFormat Get()
        {
            System.Drawing.StringFormat careful = mHandle;
            return careful;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed resources.
                DisposeHandle();
            }
            else
            {
                FinalizeHandle();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Call the protected version of Dispose with an argument that
            // signifies that it is being called from Dispose, so
            // managed resources as well as native ones can be released.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Explicit dispose: disposes the held object and leaves the holder empty.
        /// </summary>
        private void DisposeHandle()
        {
            if (mHandle != null)
            {
                mHandle.Dispose();
                mHandle = null;
            }
        }

        /// <summary>
        /// Finalizer: the held object is managed and finalizes itself, so the holder only lets go of it.
        /// </summary>
        private void FinalizeHandle()
        {
            mHandle = null;
        }
    }
    #endregion
}
