namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// An exception event reported to the server: where it was raised, its message and its stack
    /// trace.
    /// </summary>
    public class ExceptionLog
    {
        public string Tag { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }
    }
}
