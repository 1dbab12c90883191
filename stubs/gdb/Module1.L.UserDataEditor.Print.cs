// Stands in for the native user data editor's print of the selection (see
// Module1.L.UserDataEditor.cs): nothing is printed.

unsafe internal partial class Module1
{
    internal static void UserDataEditor_PrintSelection()
    {
    }
}
