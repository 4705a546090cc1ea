using Android.Runtime;

using Java.Util;

namespace Com.Cyrodor.Swdk.Auth.V2.Entities.Ble.Adapter
{
    public partial class PelririoInfo
    {
    }
}
