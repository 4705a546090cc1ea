namespace App.Security
{
    /// <summary>
    /// The background work the App keeps a field for (s_backgroundService, LockScreenApp.cs).
    /// Nothing creates or calls it, so the class has no members: it only names the type.
    /// </summary>
    public class BackgroundService
    {
    }
}
