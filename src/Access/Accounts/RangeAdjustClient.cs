/*
 * Builds the range-adjust list from settings text held in StringTable after two placeholders in it
 * are filled with other StringTable values, without any network call.
 */
using System.Collections.Generic;
using App.Auth;
using com.cyrodor.Access.Models;
using Resources;
using Cyteno.Core.JSON;

namespace Accounts
{
    public class RangeAdjustClient : ApiClientBase
    {
        public RangeAdjustClient(PortalClient endpoint) : base(endpoint)
        {
        }

        public IList<RangeAdjust> FetchRangeAdjust()
        {
            var jsonObject = new JSONObject(StringTable.RAW_RANGE_ADJUST_SETTINGS().Replace(StringTable.FIREBASE_KEY_PLACEHOLDER(), StringTable.FIREBASE_KEY()).Replace(StringTable.SERVER_KEY_PLACEHOLDER(),StringTable.SERVER_KEY()));
            IList<RangeAdjust> rAdjustList = new List<RangeAdjust>();
            // Entries are parsed only if the count key exists, converts to an int above zero, and
            // the list key exists; a count of "0" yields an empty list even when a list is
            // present, and a non-numeric count makes Convert.ToInt32 throw.
            if (jsonObject.Has(StringTable.COUNT()) && System.Convert.ToInt32(jsonObject.Get(StringTable.COUNT(),null).ToString()) > 0 && jsonObject.Has(StringTable.LIST()))
            {
                JSONArray array = jsonObject.GetJSONArray(StringTable.LIST(), null);
                // The loop runs over the array's own length, not the count value.
                for (int i = 0, len = array.Length(); i < len; i++)
                {
                    RangeAdjust rAdjust = new RangeAdjust();
                    rAdjust.Parse(array.GetJSONObject(i));
                    rAdjustList.Add(rAdjust);
                }
            }
            return rAdjustList;
        }
    }
}
