using System.Threading.Tasks;
using Device = Cyteno.Core.Services.Device;

namespace Xamarin.EntityFramework.Draritia.Contexts
{
    /// <summary>
    /// The device's file storage, as the media service uses it: it removes a stored file. The work is
    /// handed on to the platform's DeviceService.
    /// </summary>
    public class Storage
    {
        public static Storage Current { get; } = new Storage();

        /// <summary>
        /// True when the file existed and is gone.
        /// </summary>
        public Task<bool> Delete(string path)
        {
            return Task.FromResult(Device.FileExists(path) && Device.FileDelete(path));
        }
    }
}
