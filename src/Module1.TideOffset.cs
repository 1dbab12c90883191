// Module1.TideOffset.cs: the setting half of the tide user UTC offset's flag (the byte at +8
// that IsUserUtcOffsetSet reads), which the tide dialog sets from its "Use Station Timezone" box.

using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
	internal static void IsUserUtcOffsetSet(cel.TideUserUtcOffset_t* offset, [MarshalAs(UnmanagedType.U1)] bool aSet)
	{
		*(byte*)((nint)offset + 8) = aSet ? (byte)1 : (byte)0;
	}
}
