/*
 * Holds one Bitmap and owns it: Reset disposes the held bitmap before taking a different one, and
 * Release or the copy constructor hands it on without disposing, so only one holder disposes it.
 * Dispose(true) goes through DisposeHandle to Reset(null), which disposes the bitmap; the
 * Dispose(false) path only drops the reference.
 */
namespace Native
{
    using System;
    using System.Drawing;

    internal partial class SafeBitmapHandle : IDisposable
    {
        public SafeBitmapHandle(SafeBitmapHandle rhs)
        {
            // Takes the bitmap out of rhs, which is left empty, so the two holders never both
            // dispose it.
            mHandle = rhs.Release();
        }

        public SafeBitmapHandle(Bitmap aHandle)
        {
            mHandle = aHandle;
        }

        public SafeBitmapHandle()
        {
        }

        /// <summary>
        /// Gives ownership to the caller without disposing; afterwards Dispose and Reset leave that
        /// bitmap alone.
        /// </summary>
        public Bitmap Release()
        {
            Bitmap handle = mHandle;
            mHandle = null;
            return handle;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeHandle();
            }
            else
            {
                FinalizeHandle();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void op_Implicit(ref ImageHolder aHolder)
        {
            aHolder = new ImageHolder(this);
        }

        public Bitmap Get()
        {
            return mHandle;
        }

        public void Reset(Bitmap aHandle)
        {
            // Resetting to the bitmap already held must not dispose it, or the holder would keep a
            // disposed object; Reset(Get()) changes nothing.
            if (aHandle != mHandle && mHandle != null)
            {
                ((IDisposable)mHandle).Dispose();
            }
            mHandle = aHandle;
        }

        public void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// True when the holder is empty.
        /// </summary>
        public bool op_LogicalNot()
        {
            return mHandle == null;
        }

        /// <summary>
        /// Returns one of two marker strings from Interop, chosen by whether a bitmap is held.
        /// </summary>
        public string op_Implicit()
        {
            if (mHandle != null)
            {
                return Interop._detail_class._safe_true;
            }
            return Interop._detail_class._safe_false;
        }

        /// <summary>
        /// Release empties aRhs before Reset runs, so self-assignment keeps the bitmap: this
        /// becomes empty, Reset sees no old bitmap to dispose and stores it back.
        /// </summary>
        public SafeBitmapHandle op_Assign(SafeBitmapHandle aRhs)
        {
            Reset(aRhs.Release());
            return this;
        }

        private Bitmap mHandle;

        /// <summary>
        /// Explicit dispose: disposes the held object and leaves the holder empty.
        /// </summary>
        private void DisposeHandle()
        {
            Reset((Bitmap)null);
        }

        /// <summary>
        /// Finalizer: the held object is managed and finalizes itself, so the holder only lets go of it.
        /// </summary>
        private void FinalizeHandle()
        {
            mHandle = null;
        }

        /// <summary>
        /// The held object, for member access (operator->).
        /// </summary>
        public Bitmap op_MemberSelection()
        {
            return mHandle;
        }
    }
}
