namespace com.cyrodor.Access.UI
{
    /// <summary>
    /// Lets a page report its string identifier.
    /// </summary>
    public interface IPageIdentifier
    {
        string GetId();
    }
}
