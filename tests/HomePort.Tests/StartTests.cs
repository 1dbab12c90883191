/*
 * Tests command-line parsing and the layered-form fader. Neither needs the shared main window, so
 * the class is outside the MainWindow collection and builds its own forms.
 */
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    public class StartTests
    {
        [Fact]
        public void CommandLineSwitchesAndFilesAreRead()
        {
            // "-SLAVE" shows that a dash prefix and upper case are accepted. /map, /basemap and
            // /adventure each take the argument after them.
            var info = new bc.CommandLineInfo_t(new[] { "/reset", "-SLAVE", "/map", "a.img", "/basemap", "b.img", "/adventure", "42", "/home/u/tracks.gpx", "/map" });
            Assert.True(info.ResetOptions);
            Assert.True(info.SlaveMode);
            Assert.False(info.DebugMode);
            Assert.False(info.AllowMultipleInstances);
            Assert.Equal("42", info.AdventureId);
            Assert.Equal(new[] { "a.img" }, info.MapsFromFile);
            Assert.Equal(new[] { "b.img" }, info.BaseMapsFromFile);
            // A path beginning with / is read as a file, not a switch. A trailing /map with
            // nothing after it also ends up among the input files.
            Assert.Equal(new[] { "/home/u/tracks.gpx", "/map" }, info.InputFilePaths);
        }

        [Fact]
        public void FaderBringsTheLayeredFormToItsEndAlphaAndSaysSo()
        {
            using (var owner = new Form())
            using (var form = new bc.SimpleLayeredForm_t(owner))
            using (var fader = new bc.LayeredFormFader_t(0, 45))
            using (var done = new ManualResetEventSlim())
            {
                // The layered form starts fully opaque at 255. The test expects the fader to reach
                // alpha 0 and raise FadeComplete, which releases the wait, within five seconds.
                Assert.Equal(255, form.Alpha);
                fader.FadeComplete += (s, e) => done.Set();
                fader.Start(form);
                Assert.True(done.Wait(5000));
                Assert.Equal(0, form.Alpha);
            }
        }
    }
}
