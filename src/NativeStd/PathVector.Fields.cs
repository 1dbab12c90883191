using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct PathVector
    {
        [FieldOffset(8)]
        public NativeBlock Myval;

        /// <summary>The pointer kept in the 32-bit slot at offset 12.</summary>
        public void* Myfirst
        {
            get { fixed (PathVector* lThis = &this) { return (void*)*(uint*)((byte*)lThis + 12); } }
            set { fixed (PathVector* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 16.</summary>
        public void* Mylast
        {
            get { fixed (PathVector* lThis = &this) { return (void*)*(uint*)((byte*)lThis + 16); } }
            set { fixed (PathVector* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 20.</summary>
        public void* Myend
        {
            get { fixed (PathVector* lThis = &this) { return (void*)*(uint*)((byte*)lThis + 20); } }
            set { fixed (PathVector* lThis = &this) { *(uint*)((byte*)lThis + 20) = (uint)value; } }
        }
    }
}
