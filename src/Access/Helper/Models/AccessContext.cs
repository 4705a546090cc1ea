/*
 * Holds per-access options that cannot change after construction: whether to send the init
 * package, whether access is universal, and an optional identifier.
 */
namespace com.cyrodor.Access.Helper.Models
{
    public class AccessContext
    {
        public bool SendInitPackage { get; private set; }
        public bool IsUniversal { get; private set; }
        public string Identifier { get; private set; }
        /// <summary>
        /// The default sends the init package, is not universal and has no identifier.
        /// </summary>
        public static AccessContext getDefault() => new AccessContext(true, false);
        public AccessContext(bool sendInitPackage, bool isUniversal, string identifier = null)
        {
            SendInitPackage = sendInitPackage;
            IsUniversal = isUniversal;
            Identifier = identifier;
        }
    }
}
