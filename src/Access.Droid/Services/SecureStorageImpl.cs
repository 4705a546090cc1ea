/*
 * Implements ISecureStorage by passing each call to KeyStoreBridge. Implement installs one shared
 * instance into Cyteno.Core.Services.Security.
 */
using System.Threading.Tasks;

using Enumerations;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Droid.Services
{
    public class SecureStorageImpl : ISecureStorage
    {
        /// <summary>
        /// The constructor is private, so instances come only from Implement. Construction sets up
        /// KeyStoreBridge to ask for StrongBox-backed keys.
        /// </summary>
        SecureStorageImpl()
        {
            KeyStoreBridge.Initialize(false);
            KeyStoreBridge.ConfigureKeyGenParameters(builder =>
            {
                builder.SetIsStrongBoxBacked(true);
            });
        }

        public static void Implement()
        {
            // Installs only when no implementation is set yet, so repeated calls keep the first
            // instance.
            if (Cyteno.Core.Services.Security.ISecureStorage == null)
                Cyteno.Core.Services.Security.ISecureStorage = new SecureStorageImpl();
        }

        public Task<string> GetAsync(string key)
        {
            return KeyStoreBridge.GetAsync(key);
        }

        public bool Remove(string key)
        {
            return KeyStoreBridge.Remove(key);
        }

        public Task SetAsync(string key, string value)
        {
            return KeyStoreBridge.SetAsync(key, value);
        }
    }
}
