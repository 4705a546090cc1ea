/*
 * Declares two helpers that share an LfRequestContext: one takes a certificate and an optional
 * applet context, and the other takes raw request bytes.
 */
using System.Threading.Tasks;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Certificate;

namespace com.cyrodor.wallet.authV2.Services.Contracts;

public interface IAuthV2Helper : IAuthV2
{
    Task<ErrorDetailV2> accessHfHelper(CertificateV2 cer, LfRequestContext lfContext, AppletContextV2? appletContextV2);
    Task<BleResponseContextV2> sendLFHelper(byte[] request, LfRequestContext lfContext);
}
