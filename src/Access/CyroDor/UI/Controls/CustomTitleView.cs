namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    /// <summary>
    /// Marks a view that serves as a page's navigation-bar title view.
    /// </summary>
    public interface CustomTitleView
    {
    }
}
