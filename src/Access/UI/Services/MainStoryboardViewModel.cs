namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The running UI while the main page (the wallet and its menu) is shown
    /// (UIService.WriteStatisticLog measures the waiting time only there).
    /// </summary>
    public class MainStoryboardViewModel : UIApplication
    {
    }
}
