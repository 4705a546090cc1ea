using com.cyrodor.Access.Models;

namespace DorroZo.App.utils
{
    /// <summary>
    /// A server error as ServerUtils.CodeActions dispatches it: its code and the server's message.
    /// </summary>
    public class ErrorInfo
    {
        public ErrorCodes? ErrorCodeEnum { get; set; }

        public string ErrorMessage { get; set; }
    }
}
