using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct CancelRequestAutoPtr
    {
        /// <summary>The pointer kept in the 32-bit slot at offset 0.</summary>
        public void* Ptr
        {
            get { fixed (CancelRequestAutoPtr* lThis = &this) { return (void*)*(uint*)((byte*)lThis + 0); } }
            set { fixed (CancelRequestAutoPtr* lThis = &this) { *(uint*)((byte*)lThis + 0) = (uint)value; } }
        }
    }
}
