namespace com.cyrodor.Access.Const
{
    /// <summary>
    /// Names of the parameters a server error carries (ProcessError.Params).
    /// </summary>
    public static class Param
    {
        // The seconds the activation stays locked after too many wrong codes.
        public const string BLOCK_LOCK_ACTIVE = "BLOCK_LOCK_ACTIVE";
    }
}
