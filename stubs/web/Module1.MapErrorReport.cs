// Stands in for the map maker's web service that takes reports of errors in the map. There is no
// such service here: the user is told that no report can be sent, and nothing else happens.

using System.Windows.Forms;

unsafe internal partial class Module1
{
    internal static void ReportMapError(geo.Position_t* aPosition)
    {
        MessageBox.Show(GetResManager2().GetString("Map error reports cannot be sent from this computer."),
                        GetResManager2().GetString("Send Map Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
    }
}
