namespace Access.Sdk
{
    /// <summary>
    /// The verification an activation asks for before it completes; FullyAuthenticate means none
    /// is left.
    /// </summary>
    public enum TwoFA
    {
        FullyAuthenticate,
        MOBILE,
        PRICELESS_PIN,
        EMAIL,
        TXN_PIN,
    }
}
