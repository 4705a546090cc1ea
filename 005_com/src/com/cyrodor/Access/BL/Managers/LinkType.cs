namespace com.cyrodor.Access.BL.Managers
{
    public enum LinkType
    {
        /// <summary>
        /// None is zero, the default for no link.
        /// </summary>
        None,
        Active,
        ResetPassword,
        Invite,
        Login,
        OtpLogin
    }
}
