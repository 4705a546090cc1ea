namespace com.cyrodor.Access
{
    /// <summary>
    /// The host of the App's own informational alerts (sign-out, session end); its token is the
    /// icon those alerts show (Loading.AlertAsync's typeIcon).
    /// </summary>
    public class AlertHost
    {
        private const string INFO_ICON = "ic_info.png";

        public static AlertHost Instance { get; } = new AlertHost();

        public string GetToken()
        {
            return INFO_ICON;
        }
    }
}
