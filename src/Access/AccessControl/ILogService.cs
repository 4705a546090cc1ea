namespace AccessControl
{
    /// <summary>
    /// A log that takes a tag and a message at four levels.
    /// </summary>
    public interface ILogService
    {
        void Info(string tag, string message);

        void Debug(string tag, string message);

        void Warning(string tag, string message);

        void Error(string tag, string message);
    }
}
