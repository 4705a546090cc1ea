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
        OtpLogin,
        // The credential links AccessApp's ProcessDeepLinkData names; no route of the app gives them.
        AcceptCredential,
        TransferCredential
    }
}
