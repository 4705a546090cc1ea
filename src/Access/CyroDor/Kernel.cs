using com.cyrodor.wallet.authV2.Services.Contracts;

namespace com.cyrodor.Access.CyroDor
{
    /// <summary>
    /// The reader pages' entry to the engine: the auth engine's services (AuthEngineRegistry) and
    /// the reader feature checks (Instance.canAuthV2: BleDesFireSync).
    /// </summary>
    public class Kernel
    {
        public static AccessUtilities.BleDesFireSync Instance => global::Platform.ManagerRegistry.BleDesFire;

        public static class Extensions
        {
            public static T GetService<T>() where T : IAuthV2
            {
                return global::Platform.AuthEngineRegistry.get<T>();
            }
        }
    }
}
