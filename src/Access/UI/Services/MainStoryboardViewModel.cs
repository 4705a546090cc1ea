namespace com.cyrodor.Access.UI.Services
{
    /// <summary>
    /// The running UI while the main page (the wallet and its menu) is shown (missing from the first
    /// commit; UIService.WriteStatisticLog measures the waiting time only there).
    /// </summary>
    public class MainStoryboardViewModel : UIApplication
    {
    }
}
