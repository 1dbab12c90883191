// Module1.IteratorContainer.cs: the checked iterators' container binding and the reference counter's
// release, shared by every container helper of Module1.

using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    // A checked iterator keeps in its first word the container's aux proxy (_Aux_cont), and the
    // proxy keeps the container in its first word (GetContainerBase). A container keeps its proxy
    // in its own first word.

    // Binding an iterator to a container is AdoptContainer (Module1.ContainerProxy.cs); whether it is
    // bound is IteratorHasContainer (Module1.ActivityProfiles.cs).

    /// <summary>
    /// The container the iterator is bound to, or null for an unbound iterator.
    /// </summary>
    internal static NativeStd._Container_base_aux* GetIteratorContainer(NativeStd._Iterator_base_aux* aIterator)
    {
        NativeStd._Aux_cont* lProxy = *(NativeStd._Aux_cont**)aIterator;
        return lProxy == null ? null : GetContainerBase(lProxy);
    }
}
