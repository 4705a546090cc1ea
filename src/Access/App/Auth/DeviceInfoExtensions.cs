/*
 * Turns a list of device-info records into a JSON array with one object per record, in list order,
 * each holding the primary and device account identifiers under keys from the string table.
 */
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using System.Collections.Generic;
using com.cyrodor.wallet.internalCore.Models;

namespace App.Auth
{
    public static class DeviceInfoExtensions
    {
        public static JSONArray toJsonArray(this IList<AppleAccessDevicesInfo> deviceInfoList)
        {
            var jsonArray = new JSONArray();
            // An empty list yields an empty array; a null list throws NullReferenceException when
            // the foreach starts.
            foreach (var info in deviceInfoList)
            {
                var infoJsonObject = new JSONObject();
                infoJsonObject.Put(Resources.StringTable.Fd(), info.primaryAccountIdentifier);
                infoJsonObject.Put(Resources.StringTable.FE(), info.deviceAccountIdentifier);
                jsonArray.Put(infoJsonObject);
            }

            return jsonArray;
        }
    }
}
