// Module1.IteratorBase.cs: the checked iterators' common base (std::_Iterator_base_aux).

unsafe internal partial class Module1
{
    /// <summary>
    /// Constructs an iterator base that belongs to no container: its first word, the owner,
    /// is cleared. HasContainer then reports false until the iterator adopts a container.
    /// </summary>
    internal static void InitIteratorBaseAux(NativeStd._Iterator_base_aux* aIterator)
    {
        *(int*)aIterator = 0;
    }
}
