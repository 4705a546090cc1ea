using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.Models;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The data items one step of a reader configuration script sends (ReaderConfigStep.GetExercuteData).
    /// </summary>
    public class ReaderConfigStepTests
    {
        private static ReaderConfigStep step(int runtimeDataLength = -1, Func<Reader, bool> validReader = null, string built = null)
        {
            var configStep = new ReaderConfigStep("WRITE_NAME", ConfigState.WriteName, "FF01",
                buildDataFunc: reader => Task.FromResult(built), validReader: validReader)
            {
                RuntineDataLength = runtimeDataLength
            };
            configStep.ReaderConfig = new Reader();
            return configStep;
        }

        [Fact]
        public async Task AStepSendsTheGivenDataUpToItsRuntimeLength()
        {
            var data = await step(runtimeDataLength: 2).GetExercuteData(new List<string> { "A1", "B2", "C3" });

            Assert.Equal(new List<string> { "A1", "B2" }, data);
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(0)]
        [InlineData(9)]
        public async Task ARuntimeLengthOutsideOneToCountSendsEverything(int runtimeDataLength)
        {
            var data = await step(runtimeDataLength).GetExercuteData(new List<string> { "A1", "B2", "C3" });

            Assert.Equal(3, data.Count);
        }

        [Fact]
        public async Task TheOneCommandPayloadTakesAtMostOneItem()
        {
            var configStep = step(runtimeDataLength: 3);

            Assert.Equal(new List<string> { "A1" }, await configStep.GetExercuteData(new List<string> { "A1", "B2" }, isGetDataForOneCommand: true));
            Assert.Empty(await configStep.GetExercuteData(new List<string>(), isGetDataForOneCommand: true));
        }

        [Fact]
        public async Task AReaderThatFailsTheStepsCheckGetsNoData()
        {
            var data = await step(validReader: reader => false, built: "A1").GetExercuteData();

            Assert.Empty(data);
        }

        [Fact]
        public async Task WithoutGivenDataTheBuiltPayloadIsSentAndAnEmptyOneIsNot()
        {
            Assert.Equal(new List<string> { "A1" }, await step(built: "A1").GetExercuteData());
            Assert.Empty(await step(built: "").GetExercuteData());
        }
    }

    /// <summary>
    /// TaskRunner: how the business logic runs work whose failures go to the session's UI.
    /// </summary>
    public class TaskRunnerTests
    {
        [Fact]
        public async Task AHandledFailureStillRunsTheFinallyStep()
        {
            Exception seen = null;
            bool finallyRan = false;

            await TaskRunner.RunAndHandleError(
                () => throw new InvalidOperationException("write failed"),
                ex => { seen = ex; return Task.FromResult(true); },
                () => { finallyRan = true; return Task.CompletedTask; });

            Assert.IsType<InvalidOperationException>(seen);
            Assert.True(finallyRan);
        }

        [Fact]
        public async Task FailuresInTheWorkOrTheFinallyStepDoNotReachTheCaller()
        {
            await TaskRunner.RunAndHandleError(
                () => throw new InvalidOperationException("write failed"),
                ex => Task.FromResult(false),
                () => throw new TimeoutException("cleanup failed"));
        }
    }
}
