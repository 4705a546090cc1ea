/*
 * Stores wallet settings; deleting for a user passes the user ID straight to Delete as the item
 * ID.
 */
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Device = Cyteno.Core.Services.Device;

namespace AccessUtilities
{
    public class WalletSettingManager : GenericManager<WalletSetting>
    {
        public void DeleteByUserAsync(long userId)
        {
            Delete(userId);
        }
    }
}
