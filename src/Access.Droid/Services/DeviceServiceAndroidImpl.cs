/*
 * Builds the device UDID by returning the given JSON object's string form unchanged.
 */
using Android.Content;
using Android.Net;
using Android.Provider;
using Android.Text.Format;
using Cyteno.Core;
using Cyteno.Core.Android.Services;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
    public class DeviceServiceAndroidImpl : IDeviceServiceAndroid
    {
        public string GenerateUDID(JSONObject jSONObject)
        {
            return jSONObject.ToString();
        }
    }
}
