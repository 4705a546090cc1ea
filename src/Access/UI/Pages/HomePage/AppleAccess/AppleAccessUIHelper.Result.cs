using System;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.wallet.internalCore.Models;

namespace com.cyrodor.Access.UI.Pages.HomePage.AppleAccess
{
    // The piece of AppleAccessUIHelper that shows a result, through the message maps in
    // AppleAccessUIHelper.cs.
    public static partial class AppleAccessUIHelper
    {
        /// <summary>
        /// Shows the mapped message of a result code: a success toast for SUCCESS, else an error or
        /// warning toast with its error code. A service error code named in the exception's message
        /// picks its own translated text; a given message replaces the mapped one. Codes without
        /// an entry show the map's export failure.
        /// </summary>
        private static async Task showResult(AppleAccessCode code, Exception ex = null, string message = "", bool forWeb = false)
        {
            var map = forWeb ? errorMapForWeb : errorMap;
            if (!map.TryGetValue(code, out var info))
                info = map[AppleAccessCode.EXPORT_FAILED];

            var text = string.IsNullOrEmpty(message) ? info.message : message;
            var translations = forWeb ? webProvisioningErrorTranslationMap : errorTranslationMap;
            var serviceCode = ex?.Message == null ? null : translations.Keys.FirstOrDefault(k => ex.Message.Contains(k));
            if (serviceCode != null)
                text = translations[serviceCode];
            if (!string.IsNullOrEmpty(info.additionMessage))
                text = text + Environment.NewLine + info.additionMessage;

            if (code == AppleAccessCode.SUCCESS)
                await Toast.Success(info.type, text, false, true, SUCCESS_TOAST_TIMEOUT);
            else if (info.type == TranslationData.WARNING)
                await Toast.Warning(info.type, text, true, false, ERROR_TOAST_TIMEOUT);
            else
                await Toast.Error((int)info.errorCode, info.type, text, false, true, ERROR_TOAST_TIMEOUT);
        }
        /// <summary>
        /// The pass data the wallet service adds, from the server's Apple Access data of the
        /// card's user: the identifiers and thumbnail as they are, the owner's name and
        /// organisation as the pass's texts.
        /// </summary>
        internal static AppleAccessData ToModel(this Access.Models.AppleAccessData data, Access.Models.User user)
        {
            var name = user.FullName == null ? null : $"{user.FullName.First} {user.FullName.Last}".Trim();
            return new AppleAccessData
            {
                provisioningCredentialIdentifier = data.provisioningCredentialIdentifier,
                cardConfigurationIdentifier = data.cardConfigurationIdentifier,
                sharingInstanceIdentifier = data.sharingInstanceIdentifier,
                pushProvisoining = data.pushProvisoining,
                passThumbnailImage = data.passThumbnailImage,
                ownerDisplayName = string.IsNullOrEmpty(name) ? user.UserName : name,
                localizedDescription = user.CompanyName
            };
        }
    }
}
