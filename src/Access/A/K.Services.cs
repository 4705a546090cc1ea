using Access.Sdk;

namespace A
{
    /// <summary>
    /// The service getters of K (used by A/J.cs and c/w.cs): each hands out the app's service
    /// of the asked type from Access.Sdk.ServiceLocator; the receiver only makes the call
    /// available from it.
    /// </summary>
    public static partial class K
    {
        public static T A<T>() where T : ISessionService
        {
            return ServiceLocator.get<T>();
        }

        public static T A<T>(this object owner) where T : ISessionService
        {
            return ServiceLocator.get<T>();
        }
    }
}
