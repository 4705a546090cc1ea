/*
 * Screen orientation and size, exposed through DeviceInfo.ScreenInformation.
 */
using Xamarin.Forms;

namespace Cyteno.Core.Services
{
    public interface ScreenInfo
    {
        ScreenMode Mode { get; }
        Size Size { get; }
    }
}
