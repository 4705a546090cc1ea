namespace com.cyrodor.Access.UI.Pages.Enrollment
{
    /// <summary>
    /// Marks a page that runs only while the phone is in central mode (used by the base of the
    /// enrollment pages). It has no members.
    /// </summary>
    public interface ICentralModeOnly
    {
    }
}
