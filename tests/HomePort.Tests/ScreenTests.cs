/*
 * Constructs and disposes every concrete control in the program's assembly that has a
 * parameterless constructor and an embedded resource named after its full type name. The test
 * fails on the names of any types whose construction threw.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class ScreenTests
    {
        public ScreenTests(MainWindowFixture aFixture) { }

        [Fact]
        public void EveryScreenWithResourcesFindsThemWhenBuilt()
        {
            var assembly = typeof(bc.MainForm_t).Assembly;
            var resources = assembly.GetManifestResourceNames();
            var screens = assembly.GetTypes().Where(t => typeof(Control).IsAssignableFrom(t) && !t.IsAbstract
                && resources.Contains(t.FullName + ".resources") && t.GetConstructor(Type.EmptyTypes) != null).ToList();
            // Fails unless more than 70 types match, so a filter that matched almost nothing
            // cannot pass the empty-failures check.
            Assert.True(screens.Count > 70);
            var failures = screens.Where(t =>
            {
                // A type counts as failing if construction or disposal throws any exception; the
                // type is disposed as soon as it is built.
                try { using ((Control)Activator.CreateInstance(t)) { } return false; }
                catch (Exception) { return true; }
            }).Select(t => t.FullName).ToList();
            Assert.Empty(failures);
        }
    }
}
