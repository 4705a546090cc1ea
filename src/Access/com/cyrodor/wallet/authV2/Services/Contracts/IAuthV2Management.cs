/*
 * Declares the management exchange, which follows the same per-uuid read-and-send cycle as the BLE
 * contract but returns raw bytes, possibly null, from readCommandApdu.
 */
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.wallet.authV2.Services.Contracts;

public interface IAuthV2Management : IAuthV2
{
    Task<ErrorDetailV2> initExchanger(string uuid);
    /// <summary>
    /// This overload takes a ManagementContextV2, and retry defaults to 4 when the caller leaves it
    /// out.
    /// </summary>
    Task<ErrorDetailV2> initExchanger(ManagementContextV2 managementContextV2, int retry = 4);
    Task<ErrorDetailV2> startService(string uuid);
    Task<byte[]?> readCommandApdu(string uuid, int timeouts);
    Task<ErrorDetailV2> stopService(string uuid);
    Task<ErrorDetailV2> sendResponseApdu(string uuid, byte[] responseAdpu);
    Task<ErrorDetailV2> sendInitPackage(ManagementContextV2 manageContext);
    Task<ErrorDetailV2> sendInitPackage(string uuid, byte[] initPackage);
    Task<long> getDelay();
}
