using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct ProtocolVector
    {
        [FieldOffset(8)]
        public ProtocolAllocator _Myalproxy;

        /// <summary>The pointer kept in the 32-bit slot at offset 12.</summary>
        public bc.Protocol_t* _Myfirst
        {
            get { fixed (ProtocolVector* lThis = &this) { return (bc.Protocol_t*)*(uint*)((byte*)lThis + 12); } }
            set { fixed (ProtocolVector* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 16.</summary>
        public bc.Protocol_t* _Mylast
        {
            get { fixed (ProtocolVector* lThis = &this) { return (bc.Protocol_t*)*(uint*)((byte*)lThis + 16); } }
            set { fixed (ProtocolVector* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 20.</summary>
        public bc.Protocol_t* _Myend
        {
            get { fixed (ProtocolVector* lThis = &this) { return (bc.Protocol_t*)*(uint*)((byte*)lThis + 20); } }
            set { fixed (ProtocolVector* lThis = &this) { *(uint*)((byte*)lThis + 20) = (uint)value; } }
        }
    }
}
