/*
 * Exposes two operations of the native SWDK helper service as Tasks. Each method gives the native
 * call a callback that feeds its outcome into a resume delegate supplied by TaskUtil. Shared model
 * arguments are converted with map() on the way in, and a native response is converted back on the
 * way out.
 */
using System.Threading.Tasks;
using Com.Cyrodor.Swdk.Authv2kit.Helper;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Certificate;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Utils;
using com.cyrodor.wallet.authV2.Droid.Services.Utils;
using SwdkBleResponseContextV2 = Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.BleResponseContextV2;

namespace com.cyrodor.wallet.authV2.Droid.Services.Implementations
{
    public class AuthV2HelperDroid : IAuthV2Helper
    {
        const string TAG = nameof(AuthV2HelperDroid);

        /// <summary>
        /// One native helper instance is created with this object and serves every call made on it.
        /// </summary>
        readonly AccessHelperService _accessHelper = new AccessHelperService();

        public Task<ErrorDetailV2> accessHfHelper(CertificateV2 cer, LfRequestContext lfRequestContext, AppletContextV2 appletContextV2)
        {
            return TaskUtil.asAsyncOnlyError(resume =>
            {
                _accessHelper.AccessHfHelper(
                    cer.map(),
                    lfRequestContext.map(),
                    appletContextV2.map(),
                    new SwdkErrorCallback(err => resume(err)));
            });
        }

        public Task<BleResponseContextV2> sendLFHelper(byte[] request, LfRequestContext lfContext)
        {
            return TaskUtil.asAsync<BleResponseContextV2>(resume =>
            {
                _accessHelper.SendLFHelper(request, lfContext.map(), new SwdkCallback<SwdkBleResponseContextV2>((response, error) =>
                {
                    // When the native side returns a response, it is mapped and passed on with a
                    // null error. Otherwise the task still gets an empty BleResponseContextV2
                    // rather than null, paired with whatever error came back, which may itself be
                    // null.
                    if (response != null)
                    {
                        Android.Util.Log.Debug(TAG, $"sendLFHelper request = {request} response = {response} ");
                        resume(response.map(), null);
                    }
                    else
                    {
                        if (error != null)
                        {
                            Android.Util.Log.Debug(TAG, $"sendLFHelper request got error = {error.Message}");
                        }
                        resume(new BleResponseContextV2(), error);
                    }
                }));
            });
        }
    }
}
