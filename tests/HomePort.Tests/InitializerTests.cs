using System.ComponentModel;
using Xunit;

namespace HomePort.Tests
{
    public class InitializerTests
    {
        static BackgroundWorker Worker() => new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

        [Fact]
        public void ACriticalErrorStopsTheRunWithItsMessage()
        {
            var initializer = new bc.InitializerBase_t();
            initializer.AddModule(new CriticalModule());
            initializer.AddModule(new bc.InitializerBase_t.TestModule_t(2, "Photos", true));
            Assert.Equal(bc.InitializerBase_t.InitializerResult_t.eCriticalError, initializer.Run(Worker()));
            Assert.Equal("disk full", initializer.GetCriticalError());
            Assert.DoesNotContain("Photos", initializer.GetFixableAreas());
        }

        class CriticalModule : bc.InitializerBase_t.Module_t
        {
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
            Assert.Equal(string.Empty, initializer.GetCriticalError());
        }
    }
}
