namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The kind of access behaviour an account has (the server sends it as a number).
    /// </summary>
    public enum AccessType
    {
        FreeAccess = 0
    }
}
