using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    public class MainWindowTests
    {
        static System.Collections.Generic.IEnumerable<Control> All(Control aControl) =>
            aControl.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        [Fact]
        public void TheMainWindowHostsTheLibraryAndOwnsTheDialogs()
        {
            new bc.InitializerBase_t().Run(new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true });
            using (var window = new bc.MainForm_t(new bc.CommandLineInfo_t(new string[0])))
            {
                window.Show();
                Application.DoEvents();
                Assert.Same(window, Module1.GetApplication().MainWindowHandle);
                Assert.Same(window, Module1.GetMainForm());
                Assert.Contains(All(window), c => c is bc.FolderList_t);
                Assert.Contains(All(window), c => c is bc.FolderDataList_t);
                Assert.NotNull(window.MainMenuStrip);
                window.Close();
            }
        }
    }
}
