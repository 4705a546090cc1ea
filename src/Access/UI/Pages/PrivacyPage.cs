/*
 * Builds a privacy settings page with a building picker, three switch rows and a policy section,
 * laid out in one table view. Choosing a building passes the picked value to
 * UpdateTheSettingsChildren. Turning the door-and-computer switch sends its new value for the
 * selected building through UpdateTheLocationSetting, behind a cancellable loading text. The
 * iUpdatingTheChildrenSettings flag stops that send. The building list comes from LoadBuildings:
 * with false on first appearance and on toolbar refresh, and with true on each later appearance.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.Models;

using Newtonsoft.Json;

using Xamarin.Forms;

using Polly;
using static A.K;
using com.cyrodor.Access.UI.Controls;
using Draritia.Core.UI.Cells;
using Draritia.Core.UI.Controls;
namespace com.cyrodor.Access.UI.Pages
{
    using UI = Draritia.Core.UI.Utils.UI;
    using Switch = Draritia.Core.UI.Controls.Switch;
    using TextCell = Draritia.Core.UI.Cells.TextCell;

    public partial class PrivacyPage : ContentPage
    {
        
        public PrivacyPage() : base(false)
        {
            buildingValues = new List<PickerValue>();
            
            CustomTitle = TranslatorUtils.Resources.TranslationData.PRIVACY_TITLE;
            Title = TranslatorUtils.Resources.TranslationData.PRIVACY_TITLE;
            

            iUser = A.K.A(this);

            iBuildingPicker = UI.Picker<GenericPicker<PickerValue>>("privacy.setting.bilding.picker", string.Empty);
            iBuildingPicker.WidthRequest = 200;
            iBuildingPicker.SelectedIndexChanged += Events.BoundSync((object sender, EventArgs e) => UpdateTheSettingsChildren(iBuildingPicker.GetSourceSelected().Value), this);

            // The same isVisible value is the switch's starting state and is passed again to
            // CreateSwitchCell, but there the passed switch is reused, so that second value is
            // ignored.
            var isVisible = true;
            // Kept in a field and handed in as sw, so the page holds the exact switch the cell
            // shows and whose Toggled event is wired below.
            iDoorAndComputer = UI.Switch("privacy.setting.computer", isVisible);
            var doorAndComputer = CreateSwitchCell("privacy.setting.computer", TranslatorUtils.Resources.TranslationData.PRIVACY_SETTING_DOOR_AND_COMPUTER, isVisible, async obj =>
            {
                // While iUpdatingTheChildrenSettings is true, a toggle returns here without saving
                // anything.
                if (iUpdatingTheChildrenSettings)
                {
                    return;
                }

                // With no building selected, the toggle changes only the switch and nothing is
                // sent.
                if (iBuildingPicker.GetSourceSelected() != null)
                {
                    // A new token source is made for each toggle; the cancel callback given to
                    // RunWithLoadingText cancels this token, which UpdateTheLocationSetting
                    // receives.
                    var cts = new System.Threading.CancellationTokenSource();
                    await AccessUtilities.LoadingExtensions.RunWithLoadingText(
                                                   UpdateTheLocationSetting(iBuildingPicker.GetSourceSelected().Value, obj, cts.Token)
                                               , TranslatorUtils.Resources.TranslationData.PRIVACY_LOADING_BUILDINGS
                                               , () => cts.Cancel());
                }

            }, sw: iDoorAndComputer);

            isVisible = true;
            var facility = UI.Switch("privacy.setting.facility", isVisible);
            var isFacilityCell = CreateSwitchCell("privacy.setting.facility", TranslatorUtils.Resources.TranslationData.PRIVACY_SETTING_FACILITY, isVisible, async obj =>
            {
            }, sw: facility);
            // The facility and emergency rows are shown but disabled, so they cannot be changed
            // from this page.
            isFacilityCell.IsEnabled = false;

            isVisible = true;
            var emergency = UI.Switch("privacy.setting.emergency", isVisible);
            var isEmergencyCell = CreateSwitchCell("privacy.setting.emergency", TranslatorUtils.Resources.TranslationData.PRIVACY_SETTING_EMERGENCY, isVisible, async obj =>
            {
            }, sw: emergency);
            isEmergencyCell.IsEnabled = false;

            // The refresh toolbar item reloads buildings with false, the same call made on first
            // appearance.
            AddRefreshTBI(ToolBarItemClick(refresh
                                          , TranslatorUtils.Resources.TranslationData.LOADING));

            // The settings section holds the building picker row first, then the three switch rows
            // in the order built above.
            var settingsSection = new TableSection(
                                                   TranslatorUtils.Resources.TranslationData.PRIVACY_SETTING_LOCATION.ToUpper())
                                  {
                                      UI.PickerCell(string.Empty, TranslatorUtils.Resources.TranslationData.PRIVACY_SETTING_BUILDING,
                                                    iBuildingPicker, PartialPage.SECURITY_THEME),
                                      doorAndComputer,
                                      isFacilityCell,
                                      isEmergencyCell
                                  };

            var tosSection = new TableSection(
                                              TranslatorUtils.Resources.TranslationData.PRIVACY_POLICY_TITLE.ToUpper())
                             {
                                 UI.TextCell("about.support", TranslatorUtils.Resources.TranslationData.PRIVACY_POLICY_INFO, null)
                             };

            (tosSection[0] as TextCell).Tapped += Events.BoundSync((object sender, EventArgs e) => Device.OpenUri(new Uri(@"https://www.wallet-vendor.example/walletprivacy")), this);

            var tb = new TableRoot
                     {
                         settingsSection, tosSection
                     };

            var customTableView = UI.TableView<CustomTableView>("reader.tableview", tb, TableIntent.Settings);
            customTableView.SectionHeights = new int[] { 180, CELL_HEIGHT };
            customTableView.HasUnevenRows = true;

            var layout = new StackLayout
                         {
                             Spacing = 0,
                             Children = { customTableView }
                         };

          

            Content = layout;
        }

        /// <summary>
        /// Runs on appearances after the first and reloads buildings with true, after the base step
        /// finishes.
        /// </summary>
        protected override async Task doFromSecondTime()
        {
            await base.doFromSecondTime();
            await LoadBuildings(true);
            
        }

        /// <summary>
        /// Runs on first appearance; the base step is awaited before buildings are loaded with
        /// false.
        /// </summary>
        protected override async Task doOneTime()
        {
            await base.doOneTime();
            await LoadBuildings(false);
        }

        /// <summary>
        /// Wraps a switch in a themed field cell 50 high. If sw is null, a new switch is made from
        /// id and value; otherwise both are ignored. The setter gets each new toggle value, and
        /// callback, if given, gets the switch after wiring.
        /// </summary>
        private FieldCell<Switch> CreateSwitchCell(string id, string title, bool value, Func<bool, Task> setter, Action<Switch> callback = null, Switch sw = null)
        {
            if (sw == null)
            {
                sw = UI.Switch(id, value);
            }
            sw.HeightRequest = 50;
            sw.VerticalOptions = LayoutOptions.Center;
            sw.HorizontalOptions = LayoutOptions.EndAndExpand;
            // Subscribes on every call, so passing the same switch twice would run its setter
            // twice per toggle.
            sw.Toggled += Events.BoundSync<ToggledEventArgs>(async (sender, e) => await setter(e.Value), this);

            var fieldCell = UI.FieldCell(string.Empty, title,
                            sw, PartialPage.SECURITY_THEME);
            fieldCell.Height=50;
            callback?.Invoke(sw);
            return fieldCell;
        }

        
        /// <summary>
        /// Handler of the refresh toolbar item, reloading buildings with false.
        /// </summary>
        private async Task refresh()
        {
            await LoadBuildings(false);
        }
    }
}
