using System.Linq;
using System.Reflection;
using com.cyrodor.Access.Models;

namespace com.cyrodor.wallet.core.Services.Implementations
{
    public partial class DatabaseImpl
    {
        /// <summary>
        /// The app's manager for the model type and its public method of that name; the method is
        /// null when the manager has none.
        /// </summary>
        protected (MethodInfo, object) getDb<T>(string name) where T : Identity, new()
        {
            var manager = Platform.ManagerRegistry.getInstance<T>();
            var method = manager?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m => m.Name == name);
            return (method, manager);
        }
    }
}
