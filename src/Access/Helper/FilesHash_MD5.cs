using System;
using System.IO;
using System.Security.Cryptography;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The MD5 of a firmware package (lowercase hex), logged with the DFU run so the package sent
    /// can be told apart.
    /// </summary>
    public class FilesHash_MD5
    {
        public string Compute(Stream stream)
        {
            var position = stream.CanSeek ? stream.Position : 0;
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(stream);
                if (stream.CanSeek)
                {
                    stream.Position = position;
                }
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }
}
