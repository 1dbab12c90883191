// Stands in for the Win32 calls the program makes for its hidden message windows and clipboard
// data (user32's DefWindowProc, the clipboard data object), which Mono does not provide. The
// program's windows are Windows Forms windows; a message the program does not handle needs no
// default processing here, and a clipboard data object holds nothing to release.

unsafe internal partial class Module1
{
    internal static int DefWindowProcW(NativeWindowHandle* aWindow, uint aMessage, uint aWParam, int aLParam) => 0;

    internal static void ClearAsDataT(Windows2.OClipData_t* aData)
    {
    }
}
