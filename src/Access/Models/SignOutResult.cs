namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The server's answer to users/signOut.
    /// </summary>
    public class SignOutResult
    {
        public bool Ack { get; set; }
    }
}
