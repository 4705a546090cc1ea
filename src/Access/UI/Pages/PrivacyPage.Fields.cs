using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.Utils;
using Platform;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The privacy page's state and location settings (used by PrivacyPage.cs): the user's
    /// buildings (the building systems of the user's credentials) in the picker, and the "door and
    /// computer" switch, which is the picked building's credentials' SendLocation setting
    /// (BuildingAccess.PRIVACY_SEND_LOCATION), kept in the device's store (a sync keeps the local
    /// value).
    /// </summary>
    public partial class PrivacyPage
    {
        private const int CELL_HEIGHT = Const.RES.CELL_HEIGHT;

        private List<PickerValue> buildingValues;
        private User iUser;
        private GenericPicker<PickerValue> iBuildingPicker;
        private Draritia.Core.UI.Controls.Switch iDoorAndComputer;
        /// <summary>
        /// Set while the switches are set from code for a newly picked building.
        /// </summary>
        private bool iUpdatingTheChildrenSettings;
        private IList<BuildingAccess> iCredentials = new List<BuildingAccess>();

        /// <summary>
        /// Reads the user's credentials (from the device's store, or from the server when useLocal
        /// is false) and lists their building systems in the picker; the picked building stays
        /// picked when it is still there, else the first is picked.
        /// </summary>
        private async Task LoadBuildings(bool useLocal)
        {
            if (iUser == null)
                return;

            var manager = ManagerRegistry.BuildingAccesses;
            IList<BuildingAccess> credentials = useLocal
                ? await manager.ListByParentAsync(iUser.ID)
                : await manager.SyncByUser(true, iUser, default, true);
            iCredentials = (credentials ?? new List<BuildingAccess>()).Where(ba => ba.CardSystem != null).ToList();

            var values = iCredentials
                .GroupBy(ba => ba.CardSystem.BuildingSystemID)
                .Select(group => new PickerValue(group.Key, group.First().CardSystem.DisplayName))
                .ToList();

            await Device.InvokeOnMainThreadAsync(() =>
            {
                var selected = iBuildingPicker.GetSourceSelected();
                var sameBuildings = iBuildingPicker.Sources != null
                    && iBuildingPicker.Sources.Select(v => v.Value).SequenceEqual(values.Select(v => v.Value));
                if (!sameBuildings)
                {
                    buildingValues.Clear();
                    buildingValues.AddRange(values);
                    iBuildingPicker.SetSources(buildingValues, value => value.Description);
                    var picked = buildingValues.FirstOrDefault(value => selected != null && value.Value == selected.Value) ?? buildingValues.FirstOrDefault();
                    if (picked != null)
                        iBuildingPicker.SetSourceSelected(picked);
                }
                else if (selected != null)
                {
                    UpdateTheSettingsChildren(selected.Value);
                }
            });
        }

        private IList<BuildingAccess> credentialsOf(long buildingSystemId)
        {
            return iCredentials.Where(ba => ba.CardSystem.BuildingSystemID == buildingSystemId).ToList();
        }

        /// <summary>
        /// Shows the building's settings: the switch is on when each of its credentials sends its
        /// location.
        /// </summary>
        private void UpdateTheSettingsChildren(long buildingSystemId)
        {
            iUpdatingTheChildrenSettings = true;
            try
            {
                var credentials = credentialsOf(buildingSystemId);
                iDoorAndComputer.IsToggled = credentials.Count > 0 && credentials.All(ba => ba.SendLocation);
            }
            finally
            {
                iUpdatingTheChildrenSettings = false;
            }
        }

        /// <summary>
        /// Sets whether the building's credentials send their location, and stores them.
        /// </summary>
        private async Task UpdateTheLocationSetting(long buildingSystemId, bool sendLocation, CancellationToken cancellationToken)
        {
            foreach (var credential in credentialsOf(buildingSystemId))
            {
                cancellationToken.ThrowIfCancellationRequested();
                credential.SendLocation = sendLocation;
                await ManagerRegistry.BuildingAccesses.Set(credential);
            }
        }
    }
}
