using System.IO;
using ProtoBuf;

namespace Platform
{
    /// <summary>
    /// Protocol Buffers (Google's data interchange format) .NET Convert Class Library
    /// </summary>
    public class ProtoSerializer
    {
        /// <summary>
        /// Serializes the specified data.
        /// </summary>
        /// <typeparam name="T">The type of the data.</typeparam>
        /// <param name="data">The data.</param>
        public static byte[] Serialize<T>(T data)
        {
            // protobuf-net writes the whole object into memory; ToArray copies out only the bytes
            // written, not the stream's spare buffer.
            var ms = new MemoryStream();
            Serializer.Serialize(ms, data);
            return ms.ToArray();
        }
    }
}
