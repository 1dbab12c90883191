using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct GraphicsPathAutoPtr
    {
        /// <summary>The pointer kept in the 32-bit slot at offset 0.</summary>
        public void* Myptr
        {
            get { fixed (GraphicsPathAutoPtr* lThis = &this) { return (void*)*(uint*)((byte*)lThis + 0); } }
            set { fixed (GraphicsPathAutoPtr* lThis = &this) { *(uint*)((byte*)lThis + 0) = (uint)value; } }
        }
    }
}
