using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct asu
    {
        /// <summary>The pointer kept in the 32-bit slot at offset 0.</summary>
        public void* Myptr
        {
            get { fixed (asu* lThis = &this) { return (void*)*(uint*)((byte*)lThis + 0); } }
            set { fixed (asu* lThis = &this) { *(uint*)((byte*)lThis + 0) = (uint)value; } }
        }
    }
}
