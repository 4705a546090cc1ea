/*
 * Base SecurityService whose public methods route to protected doLoad, doRemove and doSave hooks
 * and convert strings to and from UTF-8 bytes. The hooks and device-state methods do nothing and
 * return null or false, so a subclass overrides them to provide real storage.
 */
using System.Text;

namespace Cyteno.Core.Services
{
    public class SecurityImpl : SecurityService
    {
        protected virtual byte[] doLoad(string key, bool synchronizable)
        {
            return null;
        }

        protected virtual bool doRemove(string key)
        {
            return false;
        }

        protected virtual bool doSave(string key, byte[] data, bool synchronizable)
        {
            return false;
        }

        public byte[] LoadBytes(string key, bool synchronizable)
        {
            return doLoad(key, synchronizable);
        }

        public string LoadString(string key, bool synchronizable)
        {
            // Both an absent key, where doLoad returns null, and a stored empty string come back
            // as the empty string.
            var retVal = string.Empty;

            var bytes = LoadBytes(key, synchronizable);

            if (bytes != null)
                retVal = Encoding.UTF8.GetString(bytes, 0, bytes.Length);

            return retVal;
        }

        public bool Remove(string key)
        {
            return doRemove(key);
        }

        public bool Save(string key, byte[] data, bool synchronizable)
        {
            return doSave(key, data, synchronizable);
        }

        public bool Save(string key, string data, bool synchronizable)
        {
            // A null string returns false without calling doSave.
            if (data != null)
            {
                var bytes = Encoding.UTF8.GetBytes(data);

                // Routing through the byte overload means an override of doSave alone covers both
                // Save methods.
                return Save(key, bytes, synchronizable);
            }

            return false;
        }

        public virtual bool InitDeviceState()
        {
            return false;
        }

        public virtual bool IsDeviceLocked()
        {
            return false;
        }

        public virtual void RemoveWithGeneric(string key, string generic = "")
        {
            
        }

        public virtual void ListAllRecords()
        {

        }

    }
}
