/*
 * Config-management flow over IAuthV2 for one reader: start it, exchange APDUs by reading commands
 * and sending responses, extend the watchdog under a cancellation token, then stop.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
#nullable enable
namespace Platform
{
    public interface IAuthV2Flow : com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2
    {
        Task<Byte[]?> StartConfigManagement(Reader reader, bool enableDesfire);
        Task SendResponseApdu(Reader reader, byte[] datas);
        Task<byte[]?> ReadCommandApdu(Reader reader);
        Task ExtendWatchDog(Reader reader, System.Threading.CancellationToken cancellationToken);
        Task StopConfigManagement(Reader reader);
    }
}
