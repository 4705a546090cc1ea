using AccessControl;

namespace App.Bluetooth
{
    /// <summary>
    /// Wraps a characteristic failure under the DiscoveryError code, keeping the characteristic
    /// UUID and the raw error text.
    /// </summary>
    public class CharacteristicException : ResultException
    {
        private string _characteristicUUID;

        private string _errorMessage;

        /// <summary>
        /// Hides the base GetCode, so through this type it yields the UUID string; through a
        /// ResultException reference the code is still DiscoveryError.
        /// </summary>
        public new string GetCode()
        {
            return _characteristicUUID;
        }

        private void SetCharacteristicUUID(string value)
        {
            _characteristicUUID = value;
        }

        public string GetError()
        {
            return _errorMessage;
        }

        public void SetError(string value)
        {
            _errorMessage = value;
        }

        public CharacteristicException(string message, string characteristicUUID, string error) : base(ReaderEventCode.DiscoveryError, message)
        {
            SetCharacteristicUUID(characteristicUUID);
            SetError(error);
        }
    }
}
