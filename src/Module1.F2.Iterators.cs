// Module1.F2.Iterators.cs: the checked iterators' container binding and the reference counter's
// release, shared by every container helper of Module1.

using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    // A checked iterator keeps in its first word the container's aux proxy (_Aux_cont), and the
    // proxy keeps the container in its first word (GetContainerBase). A container keeps its proxy
    // in its own first word.

    // Binding an iterator to a container is AdoptContainer (Module1.F3.Iterator.cs).
    internal static void AdoptIterator(NativeStd._Iterator_base_aux* aIterator, NativeStd._Container_base_aux* aContainer) => AdoptContainer(aIterator, aContainer);

    internal static void ucr(NativeStd._Iterator_base_aux* aIterator, NativeStd._Container_base_aux* aContainer) => AdoptContainer(aIterator, aContainer);

    /// <summary>
    /// The container the iterator is bound to, or null for an unbound iterator.
    /// </summary>
    internal static NativeStd._Container_base_aux* GetIteratorContainer(NativeStd._Iterator_base_aux* aIterator)
    {
        NativeStd._Aux_cont* lProxy = *(NativeStd._Aux_cont**)aIterator;
        return lProxy == null ? null : GetContainerBase(lProxy);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasContainer(NativeStd._Iterator_base_aux* aIterator) => IteratorHasContainer(aIterator);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsIteratorAttached(NativeStd._Iterator_base_aux* aIterator) => IteratorHasContainer(aIterator);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsIteratorValid(NativeStd._Iterator_base_aux* aIterator) => IteratorHasContainer(aIterator);
}
