namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The timeout, in seconds, of the managers' queued network work.
    /// </summary>
    public class ConnectivityManager
    {
        public const int TIMEOUT = 30;
    }
}
