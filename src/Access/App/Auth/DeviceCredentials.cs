/*
 * Mutable holder for one user's credential IDs, building access and device information, with two
 * helpers that turn the ID list into a string and the device list into a JSON array. Every
 * property is a plain pass-through to its backing field, with no validation.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.internalCore.Models;
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.JSON;

namespace App.Auth
{
    public class DeviceCredentials
    {
        /// <summary>
        /// Starts at -1 and is read and written through SyncToken.
        /// </summary>
        private long credientialID = -1;
        private IList<long> credientialIDs;
        private User user;
        /// <summary>
        /// Backs IsEnabled and starts false.
        /// </summary>
        private bool isUseLatestMap = false;
        private BuildingAccess buildingAccess;
        private IList<AppleAccessDevicesInfo> appleAccessDevicesInfos;

        public IList<long> CredentialIds
        {
            get { return credientialIDs; }
            set { credientialIDs = value; }
        }

        public long SyncToken
        {
            get { return credientialID; }
            set { credientialID = value; }
        }

        public User CurrentUser
        {
            get { return user; }
            set { user = value; }
        }

        public bool IsEnabled
        {
            get { return isUseLatestMap; }
            set { isUseLatestMap = value; }
        }

        public BuildingAccess BuildingAccess
        {
            get { return buildingAccess; }
            set { buildingAccess = value; }
        }

        public IList<AppleAccessDevicesInfo> Devices
        {
            get { return appleAccessDevicesInfos; }
            set { appleAccessDevicesInfos = value; }
        }

        /// <summary>
        /// Places the COMMA constant between each pair of IDs. An empty list yields an empty
        /// string, and string.Join throws ArgumentNullException while CredentialIds is still null.
        /// </summary>
        public string getCredentialIdString()
        {
            return string.Join(ClassNameConstants.COMMA, CredentialIds);
        }

        public JSONArray getDeviceInfosJsonArray()
        {
            return Devices.toJsonArray();
        }
    }
}
