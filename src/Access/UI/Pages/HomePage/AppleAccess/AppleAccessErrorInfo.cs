/*
 * Plain data holder pairing an error code from the models' enum with a type label, a message and
 * an optional extra message.
 */
namespace com.cyrodor.Access.UI.Pages.HomePage.AppleAccess
{
    /// <summary>
    /// Check this document 
    /// https://developer.apple.com/documentation/passkit/pkerror/code
    /// </summary>
    class AppleAccessErrorInfo
    {
        public Models.ErrorCodes errorCode { get; set; }
        public string type { get; set; }
        public string message { get; set; }
        public string additionMessage { get; set; } = string.Empty;
    }
}
