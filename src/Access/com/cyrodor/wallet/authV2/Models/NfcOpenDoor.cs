namespace com.cyrodor.wallet.authV2.Models
{
    /// <summary>
    /// Raised when a door is opened by an NFC (HCE) transaction, and again when that opening ends:
    /// the sensor that was tapped and the credential that opened it.
    /// </summary>
    public delegate void NfcOpenDoor(string sensorName, long credentialId);
}
