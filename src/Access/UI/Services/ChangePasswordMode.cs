namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// How the change-password page is opened (missing from the first commit; written from
    /// UIService.ExceptionHandled): the forgot-password flow, or its renew form after a full logout.
    /// </summary>
    public enum ChangePasswordMode
    {
        FORGOT,
        FORGOT_PASSWORD_RENEW
    }
}
