namespace com.cyrodor.Access.UI.Pages.Enrollment
{
    /// <summary>
    /// Marks a page that runs only while the phone is in central mode (missing from the first commit;
    /// written from its one use: the base of the enrollment pages). It has no members.
    /// </summary>
    public interface ICentralModeOnly
    {
    }
}
