using System.Collections.Specialized;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// An exception read as an error the page can act on (Utils.Error.ParseException): its code,
    /// the server's detail text, the text to show and the parameters the server gave with it.
    /// </summary>
    public class ProcessError
    {
        // Whether something already dealt with the error; the page then only does what it must
        // do anyway.
        public bool IsResolved { get; set; }
        public ErrorInfo ErrorCode { get; set; }
        public string Description { get; set; }
        public NameValueCollection Params { get; set; } = new NameValueCollection();
    }

    /// <summary>
    /// The code of an error and the server's detail text for it.
    /// </summary>
    public class ErrorInfo
    {
        public int Code { get; set; }
        public string DetailError { get; set; }
    }

    /// <summary>
    /// The detail texts of the server errors the activation page reacts to.
    /// </summary>
    public static class ApiCode
    {
        public const string PIN_ERROR_NOT_MATCH_MESSAGE = "PIN_ERROR_NOT_MATCH_MESSAGE";
        public const string ERROR_WRONG_OTP = "ERROR_WRONG_OTP";
        public const string ACTIVATION_CODE_EXPIRED = "ACTIVATION_CODE_EXPIRED";
        public const string ERROR_ACTIVE_BLOCK = "ERROR_ACTIVE_BLOCK";
    }

    /// <summary>
    /// Codes of errors the device itself raises (no server error has them).
    /// </summary>
    public enum ErrorCode
    {
        // The phone cannot emulate the NFC card the activation needs.
        NFCTagsNotSupported = -2
    }
}
