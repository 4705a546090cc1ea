namespace AccessControl
{
    /// <summary>
    /// Only ReaderEventCode.Success counts as success; every other value is a failure.
    /// </summary>
    public static class ResultExtensions
    {
        public static bool IsSuccess(this ReaderEventCode code) => code == ReaderEventCode.Success;
    }
}
