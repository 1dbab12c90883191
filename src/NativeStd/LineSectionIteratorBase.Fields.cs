using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct LineSectionIteratorBase
    {
        /// <summary>The pointer kept in the 32-bit slot at offset 4.</summary>
        public gdb.RouteLine_t.LineSection_t** _Ptr
        {
            get { fixed (LineSectionIteratorBase* lThis = &this) { return (gdb.RouteLine_t.LineSection_t**)*(uint*)((byte*)lThis + 4); } }
            set { fixed (LineSectionIteratorBase* lThis = &this) { *(uint*)((byte*)lThis + 4) = (uint)value; } }
        }
    }
}
