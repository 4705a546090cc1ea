namespace Platform
{
    /// <summary>
    /// Messages of the exceptions that a base throws where a platform class must supply the work.
    /// </summary>
    public static class NotImplementedMessages
    {
        public const string FUNCTION_NOT_IMPLEMENTED = "Function not implemented by the platform";
        public const string INTERFACE_NOT_IMPLEMENTED = "Interface not implemented by the platform";
    }
}
