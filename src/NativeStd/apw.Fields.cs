using System.Runtime.InteropServices;

namespace NativeStd
{
    internal partial struct apw
    {
        internal unsafe partial struct const_iterator
        {
            /// <summary>The pointer kept in the 32-bit slot at offset 4.</summary>
            public void* Ptr
            {
                get { fixed (const_iterator* lThis = &this) { return (void*)*(uint*)((byte*)lThis + 4); } }
                set { fixed (const_iterator* lThis = &this) { *(uint*)((byte*)lThis + 4) = (uint)value; } }
            }
        }
    }
}
