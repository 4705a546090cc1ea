/*
 * Starts and stops ranging for a uuid and name, each reporting success as a bool.
 */
using System.Threading.Tasks;
namespace Platform
{
    public interface IRangingService
    {
        Task<bool> StartRanging(string uuid, string name);
        Task<bool> StopRanging(string uuid, string name);
    }
}
