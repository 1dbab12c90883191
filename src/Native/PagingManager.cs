using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal partial class PagingManager : IDisposable
    {
        public PagingManager(bc.PrintPagingManager_t aHandle)
        {
            mHandle = aHandle;
        }

        /// <summary>
        /// Moves the held paging manager to the selected page.
        /// </summary>
        public void MoveToPage(bc.PrintPagingSectionIntf_t.Selector_t aWhichPage)
        {
            mHandle.MoveToPage(aWhichPage);
        }

        /// <summary>
        /// Lets the held paging manager set the page settings (e.g. the orientation) of the
        /// current page.
        /// </summary>
        public void AdjustPageSettingsForPage(System.Drawing.Printing.PageSettings aPageSettings)
        {
            mHandle.AdjustPageSettingsForPage(aPageSettings);
        }

        /// <summary>
        /// Prints the current page of the held paging manager into aPageRectangle.
        /// </summary>
        public void PrintPage(System.Drawing.Graphics aGraphics, System.Drawing.RectangleF aPageRectangle)
        {
            mHandle.PrintPage(aGraphics, aPageRectangle);
        }

        /// <summary>
        /// True when the held paging manager is on its last page.
        /// </summary>
        public bool IsLastPage
        {
            get
            {
                return mHandle.IsLastPage;
            }
        }

        /// <summary>
        /// The held handle is disposed only when it is replaced by a different one. Resetting to
        /// the same handle keeps it alive.
        /// </summary>
        public void Reset(bc.PrintPagingManager_t aHandle)
        {
            if (aHandle != mHandle && mHandle != null)
            {
                using (mHandle) { }
            }
            mHandle = aHandle;
        }

        /// <summary>
        /// Disposes the current handle and leaves the manager empty.
        /// </summary>
        public void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// An explicit Dispose runs Destroy. The finalizer path runs FinalizeHandle instead.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing == true)
            {
                Destroy();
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

        private bc.PrintPagingManager_t mHandle;

        /// <summary>
        /// Explicit dispose: disposes the held object and leaves the holder empty.
        /// </summary>
        private void Destroy()
        {
            Reset((bc.PrintPagingManager_t)null);
        }

        /// <summary>
        /// Finalizer: the held object is managed and finalizes itself, so the holder only lets go of it.
        /// </summary>
        private void FinalizeHandle()
        {
            mHandle = null;
        }
    }
}
