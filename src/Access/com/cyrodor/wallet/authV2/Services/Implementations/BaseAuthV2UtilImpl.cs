/*
 * A shared base for platform util implementations. Only the UUID splitting is common here; the
 * remaining members are platform specific.
 */
using System;
using System.Linq;
using com.cyrodor.wallet.authV2.Services.Contracts;

namespace com.cyrodor.wallet.authV2.Services.Implementations
{
    public abstract class BaseAuthV2UtilImpl : IAuthV2Util
    {
        public string getUuid(string uuidWithSessionId)
        {
            // Keeps the part before the first "::". For example, "ABC::42" gives "ABC", and input
            // without "::" comes back whole.
            return uuidWithSessionId.Split(new string[] { "::" }, StringSplitOptions.None).FirstOrDefault();
        }

        public abstract bool canConfigTxPower();

        public abstract Guid parseUuid(string uuid);

        public abstract string toSerial(byte[] manufacturerData);

        public abstract string callObfuscatedFunction();
    }
}
