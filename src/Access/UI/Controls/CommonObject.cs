namespace com.cyrodor.Access.UI.Controls
{
    /// <summary>
    /// Marks a control object that carries a settable string Id.
    /// </summary>
    public interface CommonObject
    {
        string Id { get; set; }
    }
}
