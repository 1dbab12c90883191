using System;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Reports an error that ended a job the user started (printing): the report names the
    /// error, its message and where it arose, and is shown to the user over the main window.
    /// </summary>
    internal static class MyExceptionHandler
    {
        public static void GenerateAndDisplayExceptionReport(Exception aException, object aSource)
        {
            StringBuilder lReport = new StringBuilder();
            lReport.AppendLine(aException.Message);
            lReport.AppendLine();
            lReport.AppendLine(aException.GetType().FullName + (aSource != null ? " (" + aSource.GetType().Name + ")" : string.Empty));
            if (aException.InnerException != null)
            {
                lReport.AppendLine(aException.InnerException.Message);
            }

            IWin32Window lOwner = Module1.GetApplication() != null ? Module1.GetApplication().MainWindowHandle : null;
            MessageBox.Show(lOwner, lReport.ToString(), Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
