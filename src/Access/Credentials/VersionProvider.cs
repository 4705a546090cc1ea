using Cyteno.Core.Extensions;

namespace Credentials
{
    /// <summary>
    /// A lazily created singleton that needs no prerequisites and reports the SDK version as JSON.
    /// </summary>
    public class VersionProvider : App.Access.SecureWalletBase
    {
        private static VersionProvider instance;

        private VersionProvider()
        {
            scopeName = base.GetType().Name;
        }

        /// <summary>
        /// The null check is not synchronized, so two threads calling at once can each build an
        /// instance.
        /// </summary>
        public static VersionProvider GetInstance()
        {
            if (instance == null)
            {
                instance = new VersionProvider();
            }
            return instance;
        }

        /// <summary>
        /// Always returns SUCCESS, so version queries work in any state.
        /// </summary>
        protected override com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode CheckPrerequisites(bool first = false, bool second = false)
        {
            return com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.SUCCESS;
        }

        public string ReadSetting(string version = null)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                string kitRelease = global::App.Access.Config.BuildInfo.BuildNumber + Resources.StringTable.GetString162();
                // A non-empty caller version replaces the kit version. The same suffix is appended
                // in both cases.
                string fullVersion = version.IsNullOrEmpty() ? kitRelease : version + Resources.StringTable.GetString162();
                var versionResult = new com.cyrodor.wallet.sdk.lib.Models.SdkInfo
                {
                    Version = fullVersion
                };
                var result = new com.cyrodor.wallet.sdk.lib.Models.DataBody
                {
                    Data = versionResult
                };
                return result.toJson();
            }
            catch (System.Exception e)
            {
                Log(methodName + Resources.StringTable.GetString23() + e.Message + Resources.StringTable.GetString21() + e.StackTrace);
                var der = new com.cyrodor.wallet.sdk.lib.Models.ErrorDetail
                {
                    Code = App.Access.ErrorCodeExtensions.ToCodeString(com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.VERSION_INFO_NOT_AVAILABLE)
                };
                var errorResponse = new com.cyrodor.wallet.sdk.lib.Models.DataBody
                {
                    Error = der
                };
                return errorResponse.toJson();
            }
        }
    }
}
