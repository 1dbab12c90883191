using System;
using System.Drawing.Drawing2D;

namespace Native
{
    /// <summary>
    /// A scoped holder that disposes the graphics path it contains when that path is replaced
    /// </summary>
    partial class GraphicsPathHandle : IDisposable
    {
        private GraphicsPath mHandle;

        public GraphicsPathHandle()
        {
        }

        /// <summary>
        /// Get the graphics path contained by this instance
        /// </summary>
        /// <returns>The graphics path</returns>
        public GraphicsPath Get()
        {
            return mHandle;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The held path is managed and is released only on the explicit dispose path.
        /// </summary>
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseUnmanaged();
            }
        }

        /// <summary>
        /// Reset the graphics path contained in this instance to aHandle, disposing the previous one
        /// </summary>
        public void Reset(GraphicsPath aHandle)
        {
            // Passing the currently held path again keeps it alive instead of disposing the object
            // that is then stored.
            if (!ReferenceEquals(aHandle, mHandle) && mHandle != null)
            {
                IDisposable theOldHandle = mHandle;
                if (theOldHandle != null)
                    theOldHandle.Dispose();
            }

            mHandle = aHandle;
        }

        /// <summary>
        /// Reset the graphics path contained in this instance to null
        /// </summary>
        public void Reset()
        {
            Reset((GraphicsPath)null);
        }

        /// <summary>
        /// Boolean conversion testing whether a path is held
        /// </summary>
        public string op_Implicit()
        {
            // Returns the true or false marker depending on whether a path is held.
            return mHandle != null ? Interop._detail_class._safe_true : Interop._detail_class._safe_false;
        }

        /// <summary>
        /// Explicit dispose: disposes the held object and leaves the holder empty.
        /// </summary>
        private void ReleaseManaged()
        {
            Reset((GraphicsPath)null);
        }

        /// <summary>
        /// Finalizer: the held object is managed and finalizes itself, so the holder only lets go of it.
        /// </summary>
        private void ReleaseUnmanaged()
        {
            mHandle = null;
        }
    }
}
