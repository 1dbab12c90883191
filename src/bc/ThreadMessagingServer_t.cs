namespace bc
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// C++/CLI interface class.
    /// </summary>
    internal partial class ThreadMessagingServer_t : clr.Singleton_t<ThreadMessagingServer_t>, System.IDisposable
    {
        /// <summary>
        /// Native state handed to every Module1 call below.
        /// </summary>
        private unsafe ThreadMessagingServerImpl_t* mImpl;

        /// <summary>
        /// Made once, through Singleton_t: the native server state comes from Module1.@new.
        /// </summary>
        private unsafe ThreadMessagingServer_t()
        {
            mImpl = (ThreadMessagingServerImpl_t*)Module1.@new((uint)sizeof(ThreadMessagingServerImpl_t));
            *(int*)mImpl = 0;
        }

        /// <summary>
        /// Shuts the native server down and frees it; a second call finds nothing to free.
        /// </summary>
        private unsafe void FreeThreadMessagingServerImpl()
        {
            if (mImpl != null)
            {
                Module1.ShutdownThreadMessaging(mImpl);
                Module1.@delete(mImpl);
                mImpl = null;
            }
        }

        /// <summary>
        /// Native C++ code.
        /// </summary>
        private void Destroy()
        {
            // Reached from both Dispose paths: Dispose(true) comes here, and Dispose(false) calls
            // FreeThreadMessagingServerImpl directly.
            FreeThreadMessagingServerImpl();
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'ThreadMessagingServer_t::ProcessMessage'.
        /// </summary>
        public unsafe void ProcessMessage(ref Message aMessage)
        {
            // Passed by reference, so changes the native side makes to the message reach the
            // caller.
            Module1.ProcessThreadMessage(this.mImpl, ref aMessage);
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'ThreadMessagingServer_t::RegisterProgress'.
        /// </summary>
        public unsafe void RegisterProgress(ProgressIntf_t aProgress)
        {
            Module1.RegisterThreadProgress(this.mImpl, aProgress);
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'ThreadMessagingServer_t::UnregisterProgress'.
        /// </summary>
        public unsafe void UnregisterProgress()
        {
            Module1.UnregisterThreadProgress(this.mImpl);
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'ThreadMessagingServer_t::Shutdown'.
        /// </summary>
        public unsafe void Shutdown()
        {
            Module1.ShutdownThreadMessaging(this.mImpl);
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'ThreadMessagingServer_t::Dispose'.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            if (a)
            {
                this.Destroy();
            }
            else
            {
                this.FreeThreadMessagingServerImpl();
            }
        }


        /// <summary>
        /// Runs the explicit path and then suppresses finalization, so a finalizer, if present,
        /// does not reach Dispose(false) for this object as well.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
