/*
 * Error payload whose string fields start empty, apart from ServerResponse (null), AccountId and
 * UserId ("-1") and ExceptionType ("ErrorDetail").
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class ErrorDetail
    {
        public ErrorDetail()
        {
        }

        public ErrorDetail(string type, string message)
        {
            // The type argument goes to ExceptionType, not Type, and the message fills both
            // Message and Description.
            ExceptionType = type;
            Message = message;
            Description = message;
        }

        public string ServerResponse { get; set; }
        public string Code { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public string AccountId { get; set; } = "-1";
        public string UserId { get; set; } = "-1";
        public string Description { get; set; } = string.Empty;
        public string ExceptionType { get; set; } = "ErrorDetail";
        public string UserDisplayName { get; set; } = string.Empty;
    }
}
