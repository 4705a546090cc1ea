namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// How the change-password page is opened (used by UIService.ExceptionHandled): the
    /// forgot-password flow, or its renew form after a full logout.
    /// </summary>
    public enum ChangePasswordMode
    {
        FORGOT,
        FORGOT_PASSWORD_RENEW
    }
}
