using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct LineSectionVector
    {
        [FieldOffset(8)]
        public LineSectionAllocator data;

        /// <summary>The pointer kept in the 32-bit slot at offset 12.</summary>
        public gdb.RouteLine_t.LineSection_t** first
        {
            get { fixed (LineSectionVector* lThis = &this) { return (gdb.RouteLine_t.LineSection_t**)*(uint*)((byte*)lThis + 12); } }
            set { fixed (LineSectionVector* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 16.</summary>
        public gdb.RouteLine_t.LineSection_t** last
        {
            get { fixed (LineSectionVector* lThis = &this) { return (gdb.RouteLine_t.LineSection_t**)*(uint*)((byte*)lThis + 16); } }
            set { fixed (LineSectionVector* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 20.</summary>
        public gdb.RouteLine_t.LineSection_t** end
        {
            get { fixed (LineSectionVector* lThis = &this) { return (gdb.RouteLine_t.LineSection_t**)*(uint*)((byte*)lThis + 20); } }
            set { fixed (LineSectionVector* lThis = &this) { *(uint*)((byte*)lThis + 20) = (uint)value; } }
        }
    }
}
