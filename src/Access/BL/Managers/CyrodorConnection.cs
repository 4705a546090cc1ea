namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The token of the app's connection to the server: the one CyrodorApi.RefreshToken got, else
    /// the signed-in user's token.
    /// </summary>
    public class CyrodorConnection
    {
        public static CyrodorConnection Instance { get; } = new CyrodorConnection();

        private string iToken;

        public string GetStringToken()
        {
            return string.IsNullOrEmpty(iToken) ? com.cyrodor.Access.BL.Models.AppState.Get().GetActiveUser(false)?.Token : iToken;
        }

        public void SetStringToken(string token)
        {
            iToken = token;
        }
    }
}
