using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct UserAlertTree
    {
        /// <summary>The pointer kept in the 32-bit slot at offset 24.</summary>
        public _Node* Myhead
        {
            get { fixed (UserAlertTree* lThis = &this) { return (_Node*)*(uint*)((byte*)lThis + 24); } }
            set { fixed (UserAlertTree* lThis = &this) { *(uint*)((byte*)lThis + 24) = (uint)value; } }
        }

        [FieldOffset(28)]
        public uint Mysize;
    }
}
