// Module1.Ptr32.cs: a pointer kept in a 32-bit slot. Module1.OverlayMaps.cs reads and writes the
// native objects' pointer slots as Ptr32, so a slot is read and written 4 bytes wide however
// wide IntPtr is; the native memory lies below 4 GiB (Module1.Memory.cs).

using System;

unsafe internal partial class Module1
{
    internal struct Ptr32
    {
        uint mValue;

        public static implicit operator IntPtr(Ptr32 aPointer) => (IntPtr)aPointer.mValue;

        public static implicit operator Ptr32(IntPtr aPointer) => new Ptr32 { mValue = (uint)(ulong)aPointer };

        public static implicit operator Ptr32(void* aPointer) => new Ptr32 { mValue = (uint)aPointer };

        public static explicit operator void*(Ptr32 aPointer) => (void*)aPointer.mValue;

        public static bool operator ==(Ptr32 aLeft, Ptr32 aRight) => aLeft.mValue == aRight.mValue;

        public static bool operator !=(Ptr32 aLeft, Ptr32 aRight) => aLeft.mValue != aRight.mValue;

        public override bool Equals(object aOther) => aOther is Ptr32 lOther && lOther.mValue == mValue;

        public override int GetHashCode() => (int)mValue;

        public void* ToPointer() => (void*)mValue;
    }
}
