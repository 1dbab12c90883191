using System.Runtime.InteropServices;

namespace NativeStd
{
    internal unsafe partial struct SmartDeviceVector
    {
        [FieldOffset(8)]
        public NativeSlot2 _Alval;

        /// <summary>The pointer kept in the 32-bit slot at offset 12.</summary>
        public Globals.DeviceBlock* _Myfirst
        {
            get { fixed (SmartDeviceVector* lThis = &this) { return (Globals.DeviceBlock*)*(uint*)((byte*)lThis + 12); } }
            set { fixed (SmartDeviceVector* lThis = &this) { *(uint*)((byte*)lThis + 12) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 16.</summary>
        public Globals.DeviceBlock* _Mylast
        {
            get { fixed (SmartDeviceVector* lThis = &this) { return (Globals.DeviceBlock*)*(uint*)((byte*)lThis + 16); } }
            set { fixed (SmartDeviceVector* lThis = &this) { *(uint*)((byte*)lThis + 16) = (uint)value; } }
        }

        /// <summary>The pointer kept in the 32-bit slot at offset 20.</summary>
        public Globals.DeviceBlock* _Myend
        {
            get { fixed (SmartDeviceVector* lThis = &this) { return (Globals.DeviceBlock*)*(uint*)((byte*)lThis + 20); } }
            set { fixed (SmartDeviceVector* lThis = &this) { *(uint*)((byte*)lThis + 20) = (uint)value; } }
        }
    }
}
