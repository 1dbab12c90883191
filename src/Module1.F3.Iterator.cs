// Module1.F3.Iterator.cs: binding a checked iterator to its container.

using System.Runtime.CompilerServices;

unsafe internal partial class Module1
{
    /// <summary>
    /// A checked iterator keeps in its first word the container's proxy, which the container holds
    /// in its own first word; IteratorHasContainer and GetIteratorContainer read it back. A null
    /// container leaves the iterator unbound.
    /// </summary>
    internal static void AdoptContainer(NativeStd._Iterator_base_aux* aIterator, NativeStd._Container_base_aux* aContainer)
    {
        *(int*)aIterator = aContainer == null ? 0 : *(int*)aContainer;
    }
}
