using System;
using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using Platform;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The rules of the platform services: the access-rule check shared by overlapping callers
    /// (AccessControl/AccessRuleChecker.cs), the freshness of a scanned peripheral
    /// (Platform/PeripheralEntry.cs) and the card output read from a reader's bit mask
    /// (Platform/SyncOperations.cs).
    /// </summary>
    public class PlatformServicesTests
    {
        [Fact]
        public async Task ARunningAccessRuleCheckIsSharedForItsDoorAndRefusedForAnother()
        {
            var checker = AccessRuleChecker.GetInstance();
            var running = new TaskCompletionSource<AuthenticationResult>();
            var previous = checker.PendingCheck;
            checker.PendingCheck = running.Task;
            try
            {
                // Nothing was checked before, so the door that matches the running check is the
                // one with no access and no reader.
                var sameDoor = checker.CheckAccessRule(null, null, OpenDoorType.Auto);
                var otherDoor = await checker.CheckAccessRule(new BuildingAccess { ID = 7 }, new Reader { Serial = "R7" }, OpenDoorType.Auto);

                Assert.Null(otherDoor.OpenDoorResult);
                Assert.False(otherDoor.AccessRuleResult.Granted);
                Assert.Same(running.Task, checker.PendingCheck);
                Assert.False(sameDoor.IsCompleted);

                var result = new AuthenticationResult();
                running.SetResult(result);
                Assert.Same(result, await sameDoor);
            }
            finally
            {
                checker.PendingCheck = previous;
            }
        }

        [Fact]
        public void APeripheralGoesStaleTwoHundredMillisecondsAfterItWasLastSeen()
        {
            var entry = new PeripheralEntry<string>(Guid.NewGuid(), "reader", -60, "device");
            Assert.False(entry.isOutOfDate());

            Thread.Sleep(250);
            Assert.True(entry.isOutOfDate());

            entry.updateTime();
            Assert.False(entry.isOutOfDate());
        }

        [Theory]
        [InlineData(0b1100u, 2)]
        [InlineData(0b0010u, 1)]
        [InlineData(0u, 65535)]
        public void TheLowestOutputBitSetInTheMaskIsTheCardOutput(uint mask, int output)
        {
            Assert.Equal(output, mask.BitmaskToCardOutput());
        }
    }
}
