/*
 * Starts and stops advertising a service and characteristic with optional data; each call yields a
 * bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Platform
{
    public interface IAdvertisingService
    {
        Task<bool> StartAdvertising(string service, string characteristic, IDictionary<string, object>? data = null);
        Task<bool> StopAdvertising();
    }
}
