/*
 * Tests of the start-up check runner. Modules are added to an InitializerBase_t, and Run goes
 * through them with a BackgroundWorker; the test then reads the result, the critical error text
 * and the fixable areas. CriticalModule and ThrowingModule are minimal modules whose Run either
 * sets a critical error or throws. The last test runs the start window modally and uses a timer to
 * answer the message boxes it raises, because nothing else would dismiss them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    public class InitializerTests
    {
        /// <summary>
        /// A fresh worker for each run, able to report progress and to be cancelled.
        /// </summary>
        static BackgroundWorker Worker() => new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

        [Fact]
        public void ACriticalErrorStopsTheRunWithItsMessage()
        {
            var initializer = new bc.InitializerBase_t();
            initializer.AddModule(new CriticalModule());
            initializer.AddModule(new bc.InitializerBase_t.TestModule_t(2, "Photos", true));
            // With true as its last argument a test module reports its area, as Maps does in the
            // next test. Photos being absent shows that the run stopped at the critical error
            // before reaching it.
            Assert.Equal(bc.InitializerBase_t.InitializerResult_t.eCriticalError, initializer.Run(Worker()));
            Assert.Equal("disk full", initializer.GetCriticalError());
            Assert.DoesNotContain("Photos", initializer.GetFixableAreas());
        }

        class CriticalModule : bc.InitializerBase_t.Module_t
        {
            /// <summary>
            /// Reports the failure through the base class, not by throwing; the thrown case is
            /// ThrowingModule's.
            /// </summary>
            public override void Run(BackgroundWorker aWorker) => SetCriticalError("disk full");
            public override void Fix(BackgroundWorker aWorker) { }
        }

        [Fact]
        public void AFixableProblemIsReportedWithItsAreaAndTheRunGoesOn()
        {
            var initializer = new bc.InitializerBase_t();
            initializer.AddModule(new bc.InitializerBase_t.TestModule_t(1, "Maps", true));
            initializer.AddModule(new bc.InitializerBase_t.TestModule_t(2, "Photos", false));
            Assert.Equal(bc.InitializerBase_t.InitializerResult_t.eFixableProblem, initializer.Run(Worker()));
            // The folder database check comes first; it may report its own state as well.
            Assert.Contains("Maps", initializer.GetFixableAreas());
            Assert.DoesNotContain("Photos", initializer.GetFixableAreas());
            // When nothing is critical, the error is an empty string, not null.
            Assert.Equal(string.Empty, initializer.GetCriticalError());
        }

        /// <summary>
        /// A check that throws ends the start window as cancelled, after showing the error's text.
        /// </summary>
        [Fact]
        public void ACheckThatThrowsIsShownAndClosesTheStartWindow()
        {
            var initializer = new bc.InitializerBase_t();
            // Only the throwing check runs: the folder database check would read the library again
            // beside the main window that earlier tests left open.
            var modules = (System.Collections.Generic.List<bc.InitializerBase_t.Module_t>)typeof(bc.InitializerBase_t)
                .GetField("mModuleCollection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(initializer);
            // The private module list is emptied by reflection, so the throwing module is the only
            // one Run can reach.
            modules.Clear();
            modules.Add(new ThrowingModule());
            string message = null;
            int ticks = 0;
            using (var form = new bc.InitializerForm_t(initializer))
            {
                // A tick every 200 ms; 100 ticks make the 20 seconds after which the window is
                // closed.
                var timer = new Timer { Interval = 200 };
                timer.Tick += delegate
                {
                    // The ?? operator keeps the last text seen when no box is open on a given
                    // tick.
                    message = MainWindowFixture.AnswerMessageBoxes() ?? message;
                    // Without an answer in 20 seconds the window is stuck: it is closed here.
                    if (++ticks == 100) form.Close();
                };
                timer.Start();
                // ShowDialog runs its own message loop, which is what lets the timer tick while
                // the form is up.
                DialogResult result = form.ShowDialog();
                timer.Stop();
                Assert.Contains("module broke", message ?? "");
                Assert.Equal(DialogResult.Cancel, result);
            }
        }

        class ThrowingModule : bc.InitializerBase_t.Module_t
        {
            public override void Run(BackgroundWorker aWorker) => throw new System.InvalidOperationException("module broke");
            public override void Fix(BackgroundWorker aWorker) { }
        }
    }
}
