using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;

namespace DorroZo.App.utils
{
    /// <summary>
    /// The handlers ServerUtils.ERROR_ACTIONS names and ServerUtils.cs does not hold.
    /// </summary>
    public static partial class ServerUtils
    {
        /// <summary>
        /// The ticket, OTP and input errors: the server's message is shown.
        /// </summary>
        static async Task<bool> GeneralError(ErrorInfo err)
        {
            _ = await Toast.Error((int)ErrorCodes.GENERAL_ERROR, TranslationData.ERROR, err.ErrorMessage);
            return true;
        }

        static async Task<bool> InvalidSms(ErrorInfo err)
        {
            _ = await Toast.Error((int)ErrorCodes.USER_PHONE_SMS_INVALID, TranslationData.ERROR, err.ErrorMessage);
            return true;
        }

        /// <summary>
        /// The same as SessionExpired: the user is signed out straight away.
        /// </summary>
        static async Task<bool> InvalidSession(ErrorInfo err)
        {
            await global::com.cyrodor.Access.App.Nav.LogOut();
            return true;
        }

        static async Task<bool> InvalidSafeId(ErrorInfo err)
        {
            _ = await Toast.Error(0, TranslationData.ERROR, err.ErrorMessage);
            return true;
        }

        /// <summary>
        /// The Explore button of the same-username message: opens the server the app signs in to
        /// in the browser, where the account's names are managed.
        /// </summary>
        public static void InvokeExplore()
        {
            var serverUrl = Configuration.Get().ServerUrl;
            if (Uri.TryCreate(serverUrl, UriKind.Absolute, out var uri))
            {
                Xamarin.Forms.Device.OpenUri(uri);
            }
        }
    }
}

namespace com.cyrodor.Access.CoreUtils.utils
{
    using System.Collections.Generic;

    /// <summary>
    /// The cached option labels of the server's resource (used by DorroZo ServerUtils, which
    /// capitalises a field name from it). Nothing in the tree fills premOption, so a lookup fails,
    /// as ServerUtils' comment says of a missing entry.
    /// </summary>
    public static class CommonUtils
    {
        public static class DBCachUtil
        {
            public static FunctResource mFunctResource { get; } = new FunctResource();
        }

        public class FunctResource
        {
            public IDictionary<string, string> premOption { get; } = new Dictionary<string, string>();
        }
    }
}

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The keys of premOption that DorroZo ServerUtils reads (the field names of a username change
    /// and of the mobile number); the pages themselves stand nowhere in the tree.
    /// </summary>
    public static class UsernameChangeIntroPage
    {
        public const string MOBILE = "MOBILE";
    }

    public static class RequestChangePage
    {
        public const string TYPE_USERNAME = "USERNAME";
    }
}
