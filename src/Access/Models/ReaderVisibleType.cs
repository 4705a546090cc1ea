namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Which readers a user sees: all, all but the exceptions, or only the exceptions.
    /// </summary>
    public enum ReaderVisibleType
    {
        All,
        Exclusion,
        Inclusion
    }
}
