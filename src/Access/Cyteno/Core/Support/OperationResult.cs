namespace Cyteno.Core.Support
{
    /// <summary>
    /// How an operation ended (used by WifiSection, which reads the Flag of a Wi-Fi scan):
    /// EXECUTED when it ran to its end, FAILED when it did not.
    /// </summary>
    public class OperationResult
    {
        public enum Values
        {
            EXECUTED,
            FAILED
        }

        public Values Flag { get; set; }
    }

    /// <summary>
    /// An operation's outcome together with what it gave back.
    /// </summary>
    public class OperationResult<T> : OperationResult
    {
        public T Response { get; set; }
    }
}
