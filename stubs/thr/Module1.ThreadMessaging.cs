// Stands in for the native thread messaging server: the UI-thread end of the thread messaging
// library, which runs the calls that worker threads post to the UI thread (message 0x8001) and
// reports their progress to the registered progress display. The library's worker threads are
// not in these sources (see Module1.ThreadObjects.cs), so no call is ever posted: the server keeps
// the progress display it is handed and consumes the message.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    static readonly Dictionary<System.IntPtr, bc.ProgressIntf_t> sThreadProgress = new Dictionary<System.IntPtr, bc.ProgressIntf_t>();

    internal static void ProcessThreadMessage(bc.ThreadMessagingServerImpl_t* aServer, ref System.Windows.Forms.Message aMessage)
    {
        aMessage.Result = System.IntPtr.Zero;
    }

    internal static void RegisterThreadProgress(bc.ThreadMessagingServerImpl_t* aServer, bc.ProgressIntf_t aProgress)
    {
        lock (sThreadProgress)
        {
            sThreadProgress[(System.IntPtr)aServer] = aProgress;
        }
    }

    internal static void UnregisterThreadProgress(bc.ThreadMessagingServerImpl_t* aServer)
    {
        lock (sThreadProgress)
        {
            sThreadProgress.Remove((System.IntPtr)aServer);
        }
    }

    internal static void ShutdownThreadMessaging(bc.ThreadMessagingServerImpl_t* aServer)
    {
        UnregisterThreadProgress(aServer);
    }
}
