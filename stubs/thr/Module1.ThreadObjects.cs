// Stands in for the native thread messaging library (thr: thread objects, proxies to objects of
// other threads, progress and cancel requests, local references), which these sources don't
// hold. Its background work runs on the managed side; the stand-in keeps the ids it is handed
// and has no cross-thread objects of its own to release.

unsafe internal partial class Module1
{
    /// <summary>
    /// The id of a thread object: its first word.
    /// </summary>
    internal static thr.ObjectId_t* GetObjectId(thr.Object_t* aObject)
    {
        return (thr.ObjectId_t*)aObject;
    }

    /// <summary>
    /// Pushes the object's id onto a message stack.
    /// </summary>
    internal static void PushThreadObjectStack(thr.Object_t* aObject, thr.Stack_t* aStack)
    {
        PushBytes(aStack, GetObjectId(aObject), 4u);
    }

    /// <summary>
    /// Pushes the id of the object a proxy stands for (its first word) onto a message stack.
    /// </summary>
    internal static void PushThreadProxyStack(thr.Proxy_t* aProxy, thr.Stack_t* aStack)
    {
        PushBytes(aStack, aProxy, 4u);
    }

    /// <summary>
    /// Pops an object id from a message stack into a proxy.
    /// </summary>
    internal static void PopThreadProxyStack(thr.Proxy_t* aProxy, thr.Stack_t* aStack)
    {
        PopBytes(aStack, aProxy, 4u);
    }

    /// <summary>
    /// A proxy that no longer stands for an object.
    /// </summary>
    internal static void ClearThreadProxy(thr.Proxy_t* aProxy)
    {
        *(int*)aProxy = 0;
    }

    /// <summary>
    /// A thread object's destructor: no messaging server holds it here.
    /// </summary>
    internal static void DisposeThreadObject(thr.Object_t* aObject)
    {
    }

    internal static void DisposeThreadProgress(thr.Progress_t* aProgress)
    {
    }

    internal static void DisposeCancelRequested(thr.CancelRequested_t* aCancel)
    {
    }

    internal static void ReleaseLocalReference(thr.LocalReference_t* aReference)
    {
    }

    /// <summary>
    /// Takes a reference on a worker: its reference counter is the interface's own first words.
    /// </summary>
    internal static void RetainWorkerIntf(bc.BackgroundTaskWorkerIntf_t* aWorker)
    {
        AddReference((Globals.RefCounter_t*)aWorker);
    }

    internal static void ReleaseWorkerIntf(bc.BackgroundTaskWorkerIntf_t* aWorker)
    {
        ReleaseReference(aWorker);
    }

    /// <summary>
    /// A background task's destructor: its thread-side state belongs to the messaging library,
    /// which holds none here.
    /// </summary>
    internal static void DisposeBackgroundTask(bc.BackgroundTask_t.Task_t* aTask)
    {
    }
}
