using System.Collections.Generic;

namespace App.Access
{
    /// <summary>
    /// Maps server error strings to SWDKErrorCode. The table is filled once, in the static
    /// constructor.
    /// </summary>
    public static class ErrorCodeMap
    {
        private static readonly IDictionary<string, com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode> errorCodes = new Dictionary<string, com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode>();

        /// <summary>
        /// Uses indexer assignment, so if two resource strings are equal the later entry overwrites
        /// the earlier one instead of throwing.
        /// </summary>
        static ErrorCodeMap()
        {
            errorCodes[Resources.StringTable.GetString84()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.DEVICE_NOT_FOUND;
            errorCodes[Resources.StringTable.GetString85()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.DEVICE_INFO_NOT_FOUND;
            errorCodes[Resources.StringTable.GetString86()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ADDRESS_INVALID;
            errorCodes[Resources.StringTable.GetString87()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ACCOUNT_EXISTS;
            errorCodes[Resources.StringTable.GetString88()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ACCOUNT_NOT_FOUND;
            errorCodes[Resources.StringTable.GetString89()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ACCOUNT_BLOCKED;
            errorCodes[Resources.StringTable.GetString90()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.PARAMETERS_INVALID;
            errorCodes[Resources.StringTable.GetString91()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.LOGIN_NOT_FOUND;
            errorCodes[Resources.StringTable.GetString92()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.LOGIN_IS_NOT_PHONE_NUMBER;
            errorCodes[Resources.StringTable.GetString93()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ACCOUNT_NOT_ACTIVE;
            errorCodes[Resources.StringTable.GetString94()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.WRONG_OTP;
            errorCodes[Resources.StringTable.GetString95()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.CONFIG_SERVER_API_ERROR;
            errorCodes[Resources.StringTable.GetString96()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.APP_VERSION_INVALID;
            errorCodes[Resources.StringTable.GetString97()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.CANNOT_RETREIVE_API_VERSION;
            errorCodes[Resources.StringTable.GetString98()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ACTIVATION_CODE_IS_INVALID;
            errorCodes[Resources.StringTable.GetString99()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.PASSWORD_WRONG;
            errorCodes[Resources.StringTable.GetString100()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.MAX_DEVICES_REACHED;
            errorCodes[Resources.StringTable.GetString101()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.UNKNOWN_SWDK_UUID;
            errorCodes[Resources.StringTable.GetString102()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.CAPTCHA_EXPIRED;
            errorCodes[Resources.StringTable.GetString103()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.CAPTCHA_INVALID;
            errorCodes[Resources.StringTable.GetString104()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.LOGIN_BLOCKED;
            errorCodes[Resources.StringTable.GetString105()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.LOGIN_USER_HAS_ARCHIVED;
            errorCodes[Resources.StringTable.GetString106()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.INVALID_TOKEN;
            errorCodes[Resources.StringTable.GetString107()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.LOGIN_USER_NOT_FOUND;
            errorCodes[Resources.StringTable.GetString108()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ERROR_PASSWORD_HAS_EXPIRED;
            errorCodes[Resources.StringTable.GetString109()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.USER_HAS_ARCHIVED;
            errorCodes[Resources.StringTable.GetString110()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.COMPANY_IS_DENIED;
            errorCodes[Resources.StringTable.GetString111()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.DEVICE_IS_LOGOUT;
            errorCodes[Resources.StringTable.GetString112()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.OTP_EARLY_REQUESTED;
            errorCodes[Resources.StringTable.GetString113()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ERROR_TOKEN_EXPIRED;
            errorCodes[Resources.StringTable.GetString114()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ERROR_CREDENTIAL_SYSTEM_DOES_NOT_HAVE_APPLE_ACCESS_TRANSPORT_CHANNEL;
            errorCodes[Resources.StringTable.GetString115()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ERROR_NO_PERMISSION_ON_TAGS_TO_PROVISIONING_APPLE_ACCESS;
            errorCodes[Resources.StringTable.GetString116()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ERROR_BUILDING_ACCESS_NOT_FOUND;
            errorCodes[Resources.StringTable.GetString117()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ERROR_BUILDING_ACCESS_NO_PERMISSION_TO_GET;
            errorCodes[Resources.StringTable.GetString118()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ERROR_CREDENTIALS_ARE_IN_DIFFERENT_IDENTITY_SYSTEMS;
            errorCodes[Resources.StringTable.GetString119()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ERROR_CREDENTIALS_ARE_IN_THE_SAME_SYSTEMS;
            errorCodes[Resources.StringTable.GetString120()] = com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.ERROR_WALLET_SETTING_FOR_CREDENTIAL_NOT_FOUND;
        }

        /// <summary>
        /// Any code not in the table, including an empty string, maps to UNHANDLE. A null code
        /// throws from ContainsKey.
        /// </summary>
        public static com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode MapErrorCode(string code)
        {
            if (!errorCodes.ContainsKey(code))
            {
                return com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode.UNHANDLE;
            }
            return errorCodes[code];
        }
    }
}
