namespace Firmware
{
    /// <summary>
    /// The key of a PIV key pair entry; RsaKeyHolder holds an RSA private key.
    /// </summary>
    public abstract class KeyHolder
    {
    }
}
