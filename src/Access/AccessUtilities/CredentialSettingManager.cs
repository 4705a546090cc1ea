/*
 * Fetches a user's wallet credential settings from the server's "wallet_v2" API and writes the
 * returned settings into local storage, each stamped with the user's ID. The request names the
 * user, their role and the building system key of every setting passed in, and the response is
 * kept only if the call succeeds. SetCachedItems sets the UserId property on each returned setting
 * by reflection before saving it. DeleteByUserAsync removes stored items by the IDs of the user's
 * building accesses, except in the admin app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using Platform;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Device = Cyteno.Core.Services.Device;

namespace AccessUtilities
{
    public class CredentialSettingManager : GenericManager<WalletCredentialSetting>
    {
        private static readonly string LOG_TAG = nameof(CredentialSettingManager);

        /// <summary>
        /// The instance ManagerRegistry keeps (WalletCredentialSettingManager.getInstance() in the
        /// wallet card detail).
        /// </summary>
        public static CredentialSettingManager getInstance()
        {
            return ManagerRegistry.WalletCredentialSettings;
        }

        public async Task syncCredentialSetting(User user, IList<WalletCredentialSetting> settings,
            bool isForceSync = true,
            CancellationToken cancellationToken = default)
        {
            var sep = com.cyrodor.Access.Server.Server.Instance;
            var api = sep.Call("wallet_v2");
            // The request lists one system ID per setting passed in, in the same order; an empty
            // list sends an empty array.
            var credentialSystemIDs = settings.Select(setting => setting.BuildingSystemKey).ToArray();
            var req = new GetSettingRequest()
            {
                UserId = user!.AccountID,
                UserRole = user.Role,
                CredentialSystemIds = credentialSystemIDs
            };

            // The lambda keeps only response models whose UserId equals the account ID that was
            // sent.
            var res = await api.GetAllSettingWithPlayId(
                req,
                (model) => user.AccountID.Equals(model.UserId),
                cancellationToken
            );

            // On a failed call nothing local changes, so settings stored earlier stay as they
            // were.
            if (!res.IsSuccess) return;

            // Set new setting
            var walletCredentialSettings = res.Data.ToList<WalletCredentialSetting>();

            // The path resolves to "UserId" unchanged, and the single key is user.ID (not the
            // AccountID used in the request), so every returned setting is saved with UserId set
            // to that value.
            SetCachedItems(getListValuePath(nameof(WalletCredentialSetting.UserId)),
                new List<string>() {user.ID.ToString()},
                values: walletCredentialSettings);
        }

        private static string getListValuePath(string propertyName)
        {
            return propertyName;
        }

        /// <summary>
        /// Stores the values under the given key: each value's property at path is set to the key
        /// before it is saved.
        /// </summary>
        private async Task SetCachedItems(string path, IList<string> keys, IList<WalletCredentialSetting> values)
        {
            // The property is found by name and each key is converted to its type; with several
            // keys every value is saved once per key and keeps the last key.
            var property = typeof(WalletCredentialSetting).GetProperty(path);
            foreach (var key in keys)
            {
                foreach (var value in values)
                {
                    property.SetValue(value, Convert.ChangeType(key, property.PropertyType));
                    await Set(value);
                }
            }
        }

        public void DeleteByUserAsync(long userId)
        {
            // The admin app never deletes here.
            if (Device.Info.AppPackageType.IsAdminApp())
            {
                return;
            }

            // Collects the IDs of the building accesses whose UserID matches; each of those IDs is
            // then deleted from this manager's store.
            var credentialLists = ManagerRegistry.BuildingAccesses
                .GetAll(null)
                .Where(credential => credential.UserID == userId)
                .Select(id => id.ID);

            foreach (var credentialId in credentialLists)
            {
                Delete(credentialId);
            }
        }
    }
}
