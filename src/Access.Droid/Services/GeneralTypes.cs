namespace com.cyrodor.Access.Droid.Services
{
    /// <summary>
    /// The Firebase topics every installation subscribes to.
    /// </summary>
    public static class GeneralTypes
    {
        public const string CITIZEN_TOPIC_NAME = "citizen";
        public const string BACKOFFICE_TOPIC_NAME = "backoffice";
    }
}
