// Stand-in for Google Play's licensing library (Google.Android.Vending.Licensing: LicenseChecker and
// its policies), as the app head (WalletAppServiceDroid) calls it. Google Play and its licence
// server are not on this machine: every check is refused, as a device without a licence sees it.
using System;
using Android.Content;

namespace Google.Android.Vending.Licensing
{
    /// <summary>The licence server's answer.</summary>
    public enum PolicyResponse
    {
        Licensed = 256,
        NotLicensed = 561,
        Retry = 291,
    }

    /// <summary>The signed data of a licence answer.</summary>
    public class ResponseData : Java.Lang.Object
    {
    }

    public interface ILicenseCheckerCallback
    {
        void DontAllow(PolicyResponse reason);
    }

    /// <summary>A policy that allows access only after a Licensed answer from the server.</summary>
    public class StrictPolicy : Java.Lang.Object
    {
        PolicyResponse lastResponse = PolicyResponse.Retry;

        public virtual void ProcessServerResponse(PolicyResponse response, ResponseData rawData)
        {
            lastResponse = response;
        }

        public virtual bool AllowAccess() => lastResponse == PolicyResponse.Licensed;
    }

    /// <summary>
    /// Asks the licence server about the app. No licence server is reachable here: each check is
    /// answered NotLicensed through the policy and the callback.
    /// </summary>
    public class LicenseChecker : Java.Lang.Object
    {
        readonly StrictPolicy policy;

        public LicenseChecker(Context context, StrictPolicy policy, string encodedPublicKey)
        {
            this.policy = policy;
        }

        public void CheckAccess(ILicenseCheckerCallback callback)
        {
            policy.ProcessServerResponse(PolicyResponse.NotLicensed, null);
            callback?.DontAllow(PolicyResponse.NotLicensed);
        }

        public void OnDestroy()
        {
        }
    }
}
