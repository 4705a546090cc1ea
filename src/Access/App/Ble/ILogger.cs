namespace App.Ble {
    /// <summary>
    /// Where TimedLogger writes its lines, one method per level.
    /// </summary>
    public interface ILogger {
        void Info(string tag, string message);

        void Debug(string tag, string message);
    }
}
