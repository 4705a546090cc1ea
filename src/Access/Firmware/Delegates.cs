using App.Devices;

namespace Firmware
{
    /// <summary>
    /// Receives the progress of a transfer: the percentage done and the size of the last piece sent.
    /// </summary>
    public delegate void GattSession(int current, int total);

    /// <summary>
    /// Receives each stage a transfer reaches.
    /// </summary>
    public delegate void NotificationHandler(ProgressStage stage);

    /// <summary>
    /// Receives the status messages of an update.
    /// </summary>
    public delegate void StatusCallback(string message);

    /// <summary>
    /// Receives the status messages of a card session.
    /// </summary>
    public delegate void BleTransport(string message);
}
