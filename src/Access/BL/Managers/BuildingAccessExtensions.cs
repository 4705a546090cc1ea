using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Newtonsoft.Json;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Extension helpers on building access passes that lazily fill related data and persist the
    /// default flag.
    /// </summary>
    public static class BuildingAccessExtensions
    {
        /// <summary>
        /// Collects front and back card image URLs, skipping null or empty ones; duplicates across
        /// passes are returned once.
        /// </summary>
        public static IEnumerable<string> GetCardImages(this IEnumerable<BuildingAccess> buildingAccesses)
        {
            IList<string> urls = new List<string>();           
            foreach (var buildingAccess in buildingAccesses)
            {
                if (!string.IsNullOrEmpty(buildingAccess.CardURLDisplay))
                {
                    urls.Add(buildingAccess.CardURLDisplay);
                    
                }
                if (!string.IsNullOrEmpty(buildingAccess.CardBackSideUrl))
                {
                    urls.Add(buildingAccess.CardBackSideUrl);
                }
            }

            return urls.Distinct();
            


        }


        public static BuildingAccess GetCardSystem(this BuildingAccess access)
        {
            if (access is object)
            {
                // Reads the ID first so a computed getter runs before the card system lookup.
                var csID = access.CardSystemID; // make sure it is using getter in case configurator
                if (access.CardSystem is null)
                {
                    access.CardSystem = ManagerRegistry.CardSystems.Get(csID);
                }
            }
            return access;
        }


        /// <summary>
        /// Only writes to the store when the flag changes; an already-default pass is returned
        /// untouched.
        /// </summary>
        public static async Task<BuildingAccess> setAsDefault(this BuildingAccess access)
        {
            if (access.IsDefault)
            {
                return access;
            }

            access.IsDefault = true;
            await ManagerRegistry.BuildingAccesses.Set(access);
            return access;
        }

        /// <summary>
        /// Leashing runs over the reader's BLE link, so a pass supports it when its card system has
        /// the Cyrodor BLE transport channel.
        /// </summary>
        public static bool IsSupportLeashing(this BuildingAccess access)
        {
            var cardSystem = access.GetCardSystem().CardSystem;
            return cardSystem != null && global::com.cyrodor.Access.Models.ModelsExtension.CardSystemExtension.IsSupportCyrodorBLE(cardSystem);
        }

        /// <summary>
        /// The pass's wallet setting (the default setting when none is stored) grants leashing when
        /// its auto-authenticate mode includes leashing.
        /// </summary>
        public static bool IsLeashingCredentialGranted(this BuildingAccess access)
        {
            var setting = ManagerRegistry.WalletCredentialSettings.Get(access.ID)
                          ?? AccessUtilities.WalletSettingHelper.getDefaultCredentialSetting();
            var mode = setting.AutoAuthenticateStatusValue;
            return mode == AutoAuthMode.Leashing || mode == AutoAuthMode.LeashingAndScanning;
        }

    }


}
