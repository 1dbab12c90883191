// Module1.ContainerProxy.cs: binding a checked iterator to its container.

unsafe internal partial class Module1
{
    /// <summary>
    /// A checked container keeps in its first word a proxy (_Aux_cont) whose first word points back
    /// at the container; a checked iterator keeps that proxy in its own first word, and
    /// IteratorHasContainer and GetIteratorContainer read it back. A container that has no proxy
    /// yet gets one here. A null container leaves the iterator unbound.
    /// </summary>
    internal static void AdoptContainer(NativeStd._Iterator_base_aux* aIterator, NativeStd._Container_base_aux* aContainer)
    {
        if (aContainer == null)
        {
            *(int*)aIterator = 0;
            return;
        }
        if (*(int*)aContainer == 0)
        {
            int* lProxy = (int*)@new(4);
            *lProxy = (int)aContainer;
            *(int*)aContainer = (int)lProxy;
        }
        *(int*)aIterator = *(int*)aContainer;
    }

    /// <summary>
    /// The destructor of a container's base frees its iterator proxy (_Container_base_aux_alloc_real).
    /// </summary>
    internal static void ReleaseContainerProxy(void* aContainer)
    {
        void* lProxy = (void*)*(int*)aContainer;
        *(int*)aContainer = 0;
        @delete(lProxy);
    }
}
