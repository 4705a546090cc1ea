namespace App.Access
{
    using System;
    using Resources;

    /// <summary>
    /// Base for gateway classes. It provides scoped debug logging and typed access to settings in
    /// secure storage.
    /// </summary>
    public class ClientBase
    {
        /// <summary>
        /// Default log scope. Derived classes may overwrite it in their constructors.
        /// </summary>
        internal string scopeName = StringTable.GetString14();

        internal ClientBase()
        {
        }

        protected internal object ReadSetting(string k)
        {
            return SecureStorage.GetValue(k);
        }

        protected void WriteSetting(string k, object l)
        {
            SecureStorage.SetValue(k, l);
        }

        protected void Log(string k)
        {
            AccessHelpers.LogDebug(this.scopeName, k);
        }

        /// <summary>
        /// When no value is stored, this falls back to Primary. A stored value that does not name
        /// an OperationMode member makes Enum.Parse throw.
        /// </summary>
        protected internal OperationMode ReadMode()
        {
            object obj2 = this.ReadSetting(SecureStorage.GetBuildingAccessKey());
            if (obj2 != null)
            {
                return (OperationMode) Enum.Parse(typeof(OperationMode), obj2.ToString());
            }
            return OperationMode.Primary;
        }

        /// <summary>
        /// Missing means false. A stored value that is not a boxed bool makes the cast throw an
        /// InvalidCastException.
        /// </summary>
        protected bool ReadFlag()
        {
            object obj2 = this.ReadSetting(SecureStorage.GetScanningModeKey());
            return ((obj2 != null) && ((bool) obj2));
        }

        protected void WriteFlag(bool k)
        {
            // Uses the same key that ReadFlag reads, so the two stay paired.
            string str = SecureStorage.GetScanningModeKey();
            this.WriteSetting(str, k);
        }
    }
}
