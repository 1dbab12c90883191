/*
 * Declares a parameterless delegate whose bool result is marshalled as one byte.
 */
namespace bd {
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal delegate bool RemoveItemsDel();
}
