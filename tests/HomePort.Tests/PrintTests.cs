using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class PrintTests
    {
        readonly bc.MainForm_t window;

        public PrintTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        [Fact]
        public void FilePrintWithNoPrinterInstalledEndsInTheErrorMessageAndTheProgramGoesOn()
        {
            Assert.Empty(PrinterSettings.InstalledPrinters);
            var before = Application.OpenForms.Cast<Form>().ToList();
            string shown = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f));
                if (form == null) return;
                timer.Stop();
                shown = form.GetType().Name + ": " + form.Text;
                form.Close();
            };
            timer.Start();
            window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
                .Single(i => i.Text == "Print...").PerformClick();
            timer.Stop();
            Assert.Equal("MessageBoxForm: Error", shown);
            Assert.True(window.Visible);
        }
    }
}
