using Cyteno.Core.JSON;

namespace Cyteno.Core.Android.Services
{
    /// <summary>
    /// The app's part of the device service: it derives the device's unique id from the values
    /// DeviceServiceAndroid gathers.
    /// </summary>
    public interface IDeviceServiceAndroid
    {
        string GenerateUDID(JSONObject jSONObject);
    }
}
