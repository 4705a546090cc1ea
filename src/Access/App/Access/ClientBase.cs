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

        protected internal object ReadSetting(string key)
        {
            return SecureStorage.GetValue(key);
        }

        protected void WriteSetting(string key, object value)
        {
            SecureStorage.SetValue(key, value);
        }

        protected void Log(string message)
        {
            AccessHelpers.LogDebug(this.scopeName, message);
        }

        /// <summary>
        /// When no value is stored, this falls back to Primary. A stored value that does not name
        /// an OperationMode member makes Enum.Parse throw.
        /// </summary>
        protected internal OperationMode ReadMode()
        {
            object stored = this.ReadSetting(SecureStorage.GetBuildingAccessKey());
            if (stored != null)
            {
                return (OperationMode) Enum.Parse(typeof(OperationMode), stored.ToString());
            }
            return OperationMode.Primary;
        }

        /// <summary>
        /// Missing means false. A stored value that is not a boxed bool makes the cast throw an
        /// InvalidCastException.
        /// </summary>
        protected bool ReadFlag()
        {
            object stored = this.ReadSetting(SecureStorage.GetScanningModeKey());
            return ((stored != null) && ((bool) stored));
        }

        protected void WriteFlag(bool value)
        {
            // Uses the same key that ReadFlag reads, so the two stay paired.
            string str = SecureStorage.GetScanningModeKey();
            this.WriteSetting(str, value);
        }
    }
}
