/*
 * An exception for failed service calls that holds an ErrorCodes value and the optional JSON
 * message the server returned, plus settable timestamp, elapsed, login type and display message.
 * The reading methods pull nested values out of that JSON. Each returns a fixed fallback (null, -1
 * or an empty string) when the message or any key on its path is missing, so callers need no null
 * checks of their own.
 */
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using System;
using System.Runtime.CompilerServices;

namespace App.Auth
{
    public class ServiceException : Exception
    {
        /// <summary>
        /// serverMsg is optional; with null, every JSON-reading method returns its fallback.
        /// </summary>
        public ServiceException(ErrorCodes code, string message, JSONObject serverMsg = null) : base(message)
        {
            exceptionCode = code;
            serverMessage = serverMsg;
        }

        [SpecialName]
        public ErrorCodes GetExceptionCode() => exceptionCode;

        [SpecialName]
        public JSONObject GetServerMessage() => serverMessage;

        [SpecialName]
        public long GetTimestamp() => timestamp;

        [SpecialName]
        public void SetTimestamp(long value) => timestamp = value;

        [SpecialName]
        public long GetElapsed() => elapsed;

        [SpecialName]
        public void SetElapsed(long value) => elapsed = value;

        [SpecialName]
        public LoginType GetLoginType() => loginType;

        [SpecialName]
        public void SetLoginType(LoginType value) => loginType = value;

        [SpecialName]
        public string GetDisplayMessage() => this.displayMessage;

        [SpecialName]
        public void SetDisplayMessage(string value) => this.displayMessage = value;

        private const string DataKey = "DATA";

        private const string PropertiesKey = "PROPERTIES";

        private const string AppEventKey = "APP_EVENT";

        private const string PelririoResultIdKey = "PELRIRIO_RESULT_ID";

        private const string TypeMessageKey = "TYPE_MESSAGE";

        private const string TypeCodeKey = "TYPE_CODE";

        private readonly ErrorCodes exceptionCode;

        private readonly JSONObject serverMessage;

        private LoginType loginType;

        /// <summary>
        /// Timestamp and elapsed both start at long.MinValue until a setter is called, so that
        /// value means never set.
        /// </summary>
        private long timestamp = long.MinValue;

        private long elapsed = long.MinValue;

        private string displayMessage = string.Empty;

        /// <summary>
        /// Walks from the server message to the object under the ee() key, then to the object under
        /// the Fe() key. Returns null if the message is absent or either key is missing.
        /// </summary>
        public JSONObject GetErrorProperties()
        {
            var applicationEvent = this.GetServerMessage() != null && this.GetServerMessage().Has(Resources.StringTable.ee()) ? this.GetServerMessage().GetJSONObject(Resources.StringTable.ee()) : null;
            if (applicationEvent == null || !applicationEvent.Has(Resources.StringTable.Fe()))
            {
                return null;
            }

            return applicationEvent.GetJSONObject(Resources.StringTable.Fe());
        }

        /// <summary>
        /// Follows the same walk as GetErrorProperties, but starts from the FF() key, then reads a
        /// long under Ff() and narrows it to int by cast. Returns -1 when any level is missing; for
        /// example, no server message gives -1.
        /// </summary>
        public int GetPelririoConfigResultCode()
        {
            var applicationEvent = this.GetServerMessage() != null && this.GetServerMessage().Has(Resources.StringTable.FF()) ? this.GetServerMessage().GetJSONObject(Resources.StringTable.FF()) : null;
            var data = applicationEvent != null && applicationEvent.Has(Resources.StringTable.Fe()) ? applicationEvent.GetJSONObject(Resources.StringTable.Fe()) : null;
            return (int) (data?.GetLong(Resources.StringTable.Ff()) ?? -1);
        }

        /// <summary>
        /// Reads a string from the top level of the server message; returns empty rather than null
        /// when it is absent.
        /// </summary>
        public string getErrorDescription()
        {
            if (this.GetServerMessage() == null || !this.GetServerMessage().Has(Resources.StringTable.FG()))
            {
                return string.Empty;
            }

            return this.GetServerMessage().GetString(Resources.StringTable.FG());
        }

        /// <summary>
        /// Returns the server's string code, unlike GetErrorCode below, which returns the
        /// ErrorCodes value given to the constructor; only the case of the first letter tells the
        /// two apart.
        /// </summary>
        public string getErrorCode()
        {
            if (this.GetServerMessage() == null || !this.GetServerMessage().Has(Resources.StringTable.Fg()))
            {
                return string.Empty;
            }

            return this.GetServerMessage().GetString(Resources.StringTable.Fg());
        }

        /// <summary>
        /// The code of the error as A.ErrorHandler reads it (Error.GetErrorCode): the exception code.
        /// </summary>
        public ErrorCodes GetErrorCode() => GetExceptionCode();

        /// <summary>
        /// The server's description of the error (A.ErrorHandler's details); empty when it sent none.
        /// </summary>
        public string GetDetails() => getErrorDescription();

        /// <summary>
        /// The user the failed call was made for: onError stores it through SetElapsed; long.MinValue
        /// when none was given.
        /// </summary>
        public long GetUserId() => GetElapsed();
    }
}
