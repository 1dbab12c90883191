using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class BirdsEyeTests
    {
        public BirdsEyeTests(MainWindowFixture aFixture) { }

        [Fact]
        public void TheDeviceListTellsItsListenersOfAnotherChosenDevice()
        {
            using (var combo = new bc.BirdsEyeDeviceComboBox_t())
            {
                combo.Items.Add("Oregon 650");
                combo.Items.Add("Montana 680");
                int changes = 0;
                combo.SelectedIndexChanged += delegate { changes++; };
                combo.SelectedIndex = 1;
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void TheBirdsEyeToolOpensTheDownloadDialogOnTheNoDevicePage()
        {
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate);
            Application.DoEvents();
            var dialog = Application.OpenForms.OfType<bc.BirdsEyeImageryDownloadDialog_t>().Single();
            Assert.Contains(MainWindowFixture.All(dialog), c => c is bc.NoValidBirdsEyeDevicePage_t && c.Visible);
            dialog.Close();
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);
        }
    }
}
