using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using App.Security;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.Utils;
using Cyteno.Core.JSON;
using Draritia.Core.UI.Cells;
using Platform;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The lock-screen helpers of App/Security as a push notification reaches them
    /// (AccountLoader), the privacy page's "door and computer" switch (UI/Pages/PrivacyPage.cs) and
    /// the pickers the UI factory builds (Draritia/Core/UI/Utils/UI.cs).
    /// Not reached here (README, hidden strings): the invitation popup (the invited account's user
    /// is looked up in the stored users' list, whose markers are hidden), the repeated-Uuid rule and
    /// the privacy toggle's store and c/w.D() (ManagerRegistry.BuildingAccesses: its SQLite path is
    /// hidden); a known user's notification, whose sync first probes outside hosts for internet.
    /// </summary>
    [Collection("Forms")]
    public class AppPagesSecurityTests
    {
        static AppPagesSecurityTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            AccessUtilities.KeyValueStore2.Init();
            DependencyService.Register<Cyteno.Core.Services.LocalizeService, com.cyrodor.Access.Droid.Services.LocalizeServiceDroid>();
        }

        public AppPagesSecurityTests()
        {
            ConfigurationTests.StoreLeashingProbe();
        }

        private static IEnumerable<T> all<T>(Element root) where T : Element
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is T found)
                    yield return found;
                foreach (var inner in all<T>(child))
                    yield return inner;
            }
        }

        [Fact]
        public async Task ANotificationThatCannotBeActedOnGivesFalse()
        {
            var loader = new AccountLoader();
            var unknownUser = new BuildingAccessNotification(new JSONObject()) { NotifyAction = BuildingAccessAction.edit, UserId = 88299, Uuid = "unknown-user" };
            var canceled = new InvitationNotification(new JSONObject()) { AccountId = 88201, CompanyId = 500, Status = InvitationStatus.Canceled };

            Assert.False(await loader.HandleBuildingAccessAsync(null));
            Assert.False(await loader.HandleBuildingAccessAsync(unknownUser));
            Assert.False(await loader.HandleInvitationAsync(null));
            Assert.False(await loader.HandleInvitationAsync(canceled));
        }

        [Fact]
        public async Task AnOpenDoorForADoorStillOpeningIsSkippedButAnotherDoorIsNot()
        {
            // The App that the door request waits for; it shows no home page, so the first request
            // stays in progress (up to its 20 s wait).
            if (com.cyrodor.Access.App.GetInstance() == null)
                new com.cyrodor.Access.App();
            var loader = new AccountLoader();
            Func<long, BuildingAccessNotification> openDoor = id => new BuildingAccessNotification(new JSONObject()) { NotifyAction = BuildingAccessAction.OpenDoor, BuildingAccessId = id };

            Assert.True(await loader.HandleBuildingAccessAsync(openDoor(88301)));
            await Task.Delay(300);

            Assert.False(await loader.HandleBuildingAccessAsync(openDoor(88301)));
            Assert.True(await loader.HandleBuildingAccessAsync(openDoor(88302)));
        }

        [Fact]
        public void PickingABuildingTurnsDoorAndComputerOnOnlyWhenEachOfItsCredentialsSendsItsLocation()
        {
            var info = (Cyteno.Core.Services.DeviceInfoImpl)Cyteno.Core.Services.Device.Info;
            if (info.ScreenInformation == null)
                info.ScreenInformation = new Cyteno.Core.Services.ScreenInfoImpl().SetSize(new Size(400, 800));
            if (!(Application.Current is com.cyrodor.Access.App))
                new com.cyrodor.Access.App();
            var page = new PrivacyPage();
            var table = ((StackLayout)page.Content).Children.OfType<TableView>().Single();
            var picker = (GenericPicker<PickerValue>)((PickerCell)table.Root[0][0]).Picker;
            var doorAndComputer = all<Switch>(((Xamarin.Forms.ViewCell)table.Root[0][1]).View).Single();

            Func<long, bool, BuildingAccess> credential = (building, sends) => new BuildingAccess { CardSystem = new CardSystem { BuildingSystemID = building }, SendLocation = sends };
            var mixed = new[] { credential(20, true), credential(20, false) };
            // The user's credentials as LoadBuildings keeps them (it reads them from the store,
            // which cannot be opened here).
            typeof(PrivacyPage).GetField("iCredentials", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(page, new List<BuildingAccess> { credential(10, true), credential(10, true), mixed[0], mixed[1] });
            var buildings = new List<PickerValue> { new PickerValue(10, "All send"), new PickerValue(20, "Mixed"), new PickerValue(30, "None") };
            picker.SetSources(buildings, value => value.Description);

            var shown = new List<bool>();
            foreach (var index in new[] { 0, 1, 0, 2 })
            {
                picker.SetSourceSelected(buildings[index]);
                shown.Add(doorAndComputer.IsToggled);
            }

            Assert.Equal(new[] { true, false, true, false }, shown);
            // Setting the switch for a picked building is not taken as the user's edit.
            Assert.Equal(new[] { true, false }, mixed.Select(c => c.SendLocation));
        }

        [Fact]
        public void APickerBuiltWithItemsStartsOnTheSelectedOne()
        {
            if (Application.Current == null)
                new Application();
            var picker = Draritia.Core.UI.Utils.UI.Picker("picker", string.Empty, new[] { "A", "B", "C" }, 1);

            Assert.Equal(1, picker.SelectedIndex);
            Assert.Equal("B", picker.SelectedItem);
        }
    }
}
