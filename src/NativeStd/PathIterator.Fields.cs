using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct PathIterator
    {
        /// <summary>The pointer kept in the 32-bit slot at offset 4.</summary>
        public gdi.GraphicsPath_t** _Ptr
        {
            get { fixed (PathIterator* lThis = &this) { return (gdi.GraphicsPath_t**)*(uint*)((byte*)lThis + 4); } }
            set { fixed (PathIterator* lThis = &this) { *(uint*)((byte*)lThis + 4) = (uint)value; } }
        }
    }
}
