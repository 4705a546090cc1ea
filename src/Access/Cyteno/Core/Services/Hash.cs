namespace Cyteno.Core.Services
{
    /// <summary>
    /// The result is hex text, 128 characters for a 64-byte digest.
    /// </summary>
    public interface Hash
    {
        /// <summary>
        /// Returns the SHA-512 hash as a string.
        /// </summary>
        /// <param name="input">The input string  used to calculate the hash.</param>
        /// <returns>A 128-character string.</returns>
        string SHA512(string input);
    }
}
