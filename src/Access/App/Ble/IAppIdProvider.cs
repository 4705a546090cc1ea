namespace App.Ble {
    /// <summary>
    /// Gives the app id bytes sent to a reader.
    /// </summary>
    public interface IAppIdProvider {
    }
}
