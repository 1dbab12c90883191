namespace Native
{
    internal partial class NeHandle
    {
        /// <summary>
        /// The held entry list (null when empty); the handle keeps owning it.
        /// </summary>
        public static unsafe NativeStd.EntryVector* op_PointerDereference(NeHandle aHandle)
        {
            return aHandle.mPtr;
        }
    }
}
