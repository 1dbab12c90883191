// Module1.MainForm.cs: the main window, as the program's parts reach it.

unsafe internal partial class Module1
{
    internal static bc.MainForm_t GetMainForm()
    {
        return (bc.MainForm_t)GetApplication().MainWindowHandle;
    }
}
