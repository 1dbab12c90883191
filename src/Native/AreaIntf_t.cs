using System;

namespace Native
{
    /// <summary>
    /// An area drawn over a view (ToolOverlayIntf_t.CreateArea): it shows while it lives and
    /// goes when disposed. A view's own area class derives from it and takes down its drawing in
    /// Dispose(bool).
    /// </summary>
    internal abstract class AreaIntf_t : IDisposable
    {
        protected virtual void Dispose( bool disposing )
        {
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
    }
}
