// Stands in for the native thread messaging library's globals and its post-back window, whose
// code these sources don't hold: the stand-in has no post-back window and no queue of calls to
// run on the user interface thread, and its progress reporters are not reference counted.

unsafe internal partial class Module1
{
    /// <summary>The library's globals: no post-back window; the user interface thread is the main one.</summary>
    internal sealed class ThreadGlobals_t
    {
        internal NativeWindowHandle* ThrPostBackWindow;

        // The program's user interface runs on the process's main thread, managed thread 1.
        internal uint UiThreadId = 1;
    }

    static readonly ThreadGlobals_t sThreadGlobals = new ThreadGlobals_t();

    internal static ThreadGlobals_t GetThreadGlobals() => sThreadGlobals;

    /// <summary>The queue of calls posted back to the user interface thread: there is none.</summary>
    internal static void* GetPostBackCallQueue() => null;

    internal static void RunPostBackCallQueue(void* aQueue)
    {
    }

    internal static void AttachProgressReporter(thr.ProgressReporterIntf_t* aReporter)
    {
    }

    internal static void DetachProgressReporter(thr.ProgressReporterIntf_t* aReporter)
    {
    }

    internal static void ResetProgressReporter(thr.ProgressReporter_t* aReporter)
    {
    }
}
