using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.Services;
using Platform;

[assembly: Xamarin.Forms.Dependency(typeof(com.cyrodor.Access.BL.Managers.CardServices))]
namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The ICardServices IoCRegister resolves: stores the owner's fetched credential, then fetches
    /// and stores the owner's credentials of each other company's credential setting, in the
    /// background (BuildingAccessManager).
    /// </summary>
    public class CardServices : ICardServices
    {
        private const string TAG = "CardServices";

        public void AddCards(BuildingAccess credential, IList<AccountCredentialSetting> credentialSettings, CredentialOwner owner)
        {
            Cyteno.Core.Extensions.TaskExtensions.Forget(Task.Run(async () =>
            {
                try
                {
                    if (credential != null)
                    {
                        await ManagerRegistry.BuildingAccesses.Set(credential);
                    }

                    User user = ManagerRegistry.Users.Get(owner.UserID);
                    if (user == null || credentialSettings == null)
                    {
                        return;
                    }
                    foreach (var setting in credentialSettings)
                    {
                        var accesses = await ManagerRegistry.BuildingAccesses.FetchByUser(user, owner.UserID, setting.CompanyId);
                        if (accesses != null)
                        {
                            await ManagerRegistry.BuildingAccesses.Set(accesses);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Log.Error(TAG, "add cards: " + e);
                }
            }));
        }
    }
}
