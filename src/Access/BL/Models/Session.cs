using System.IO;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Utils;
using ProtoBuf;

namespace com.cyrodor.Access.BL.Models
{
    /// <summary>
    /// The reader-service session of the admin pages (used by ReaderOsdpPage, which exports a
    /// reader's OSDP configuration through it).
    /// </summary>
    public class Session
    {
        private static readonly Session instance = new Session();

        public static Session Instance()
        {
            return instance;
        }

        /// <summary>
        /// The OSDP block of the reader's configuration as the reader takes it (the form of
        /// ReaderConfigScript.GetOSDPConfig): the protobuf body after a 2-byte big-endian length,
        /// as hex. Empty when the reader's configuration holds no OSDP block.
        /// </summary>
        public Task<string> buildOsdpConfig(Reader reader)
        {
            var osdp = reader?.OneConfigData?.Osdp;
            if (osdp == null)
            {
                return Task.FromResult(string.Empty);
            }
            var memoryStream = new MemoryStream();
            Serializer.Serialize(memoryStream, osdp);
            var body = memoryStream.ToArray();
            var count = body.Length;
            var dataWithLength = new byte[] { (byte)(count >> 8), (byte)count }.Concat(body);
            return Task.FromResult(dataWithLength.ToArray().toHexString());
        }
    }
}
