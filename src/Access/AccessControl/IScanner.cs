/*
 * Contract for a scanner filtered by service UUIDs, with sync and async start and stop, and two
 * parameterless callback events.
 */
using System;
using System.Threading.Tasks;

namespace AccessControl
{
    public interface IScanner
    {
        event ScanCallback ScanCallback;
        event ScanCallback ScanCallback2;
        void Scan(Guid[] uuids);
        Task ScanAsync(Guid[] uuids);
        void Stop();
        Task StopAsync();
    }
}
