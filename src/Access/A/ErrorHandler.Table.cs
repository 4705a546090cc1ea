using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Services;
using com.cyrodor.Access.Models;
using Error = global::App.Auth.ServiceException;

namespace A
{
    /// <summary>
    /// The other half of ErrorHandler: the table Handle walks. The keys are read from the
    /// handler names (and the alert each one shows): each handler is keyed by the ErrorCodes
    /// whose meaning its name names. Handle takes the first entry whose codes hold the error's
    /// code, so the order here decides where codes would overlap.
    /// </summary>
    public static partial class ErrorHandler
    {
        private static readonly IList<KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>> ExceptionHandlers = new List<KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>>
        {
            // ShowOutOfWorkingTime: the reader was used outside the company's working time.
            new KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>(new List<ErrorCodes> { ErrorCodes.ERROR_OUT_OF_WORKING_TIME }, ShowOutOfWorkingTime),
            // HandleUserRemoved: the three codes its switch names (archived, removed, company denied).
            new KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>(new List<ErrorCodes> { ErrorCodes.USER_HAS_ARCHIVED, ErrorCodes.LOGIN_USER_HAS_ARCHIVED, ErrorCodes.COMPANY_IS_DENIED }, HandleUserRemoved),
            // DeactivateUser: the user's account was deactivated or disabled.
            new KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>(new List<ErrorCodes> { ErrorCodes.USER_STATUS_INVALID, ErrorCodes.ACTIVE_BLOCK }, DeactivateUser),
            // DeleteRemovedUser: the user no longer exists on the server.
            new KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>(new List<ErrorCodes> { ErrorCodes.USER_NOT_FOUND }, DeleteRemovedUser),
            // ShowSsoPermissionError: no permission for the Google (SSO) sign-in.
            new KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>(new List<ErrorCodes> { ErrorCodes.ERROR_PERMISSION_GOOGLE }, error => ShowSsoPermissionError(new LoginService())),
            // HandleUnknownAccount: the account is unknown.
            new KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>(new List<ErrorCodes> { ErrorCodes.ERROR_UNKNOWN_ACCOUNT }, error => HandleUnknownAccount(new LoginService())),
            // HandlePasswordExpired: the user's password has expired.
            new KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>(new List<ErrorCodes> { ErrorCodes.ERROR_PASSWORD_EXPIRED, ErrorCodes.ERROR_PASSWORD_HAS_EXPIRED }, error => HandlePasswordExpired(new LoginService())),
            // ShowServerError: an error whose message comes from the server.
            new KeyValuePair<IList<ErrorCodes>, Func<Error, Task<bool>>>(new List<ErrorCodes> { ErrorCodes.CONFIG_ERROR_FROM_SERVER, ErrorCodes.CONFIG_SERVER_API_ERROR }, ShowServerError),
        };
    }
}
