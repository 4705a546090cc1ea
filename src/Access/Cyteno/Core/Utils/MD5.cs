using System.Text;

namespace Cyteno.Core.Utils
{
    public static class MD5
    {
        /// <summary>
        /// The MD5 digest of the UTF-8 bytes of str, as lower-case hex.
        /// </summary>
        public static string GetMd5String(string str)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
