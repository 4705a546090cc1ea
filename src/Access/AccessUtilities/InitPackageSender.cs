using System.Threading.Tasks;

namespace AccessUtilities
{
    /// <summary>
    /// An APDU channel that can also send the init package that opens a session with the reader.
    /// </summary>
    public interface InitPackageSender
    {
        Task sendInitPackage(byte[] initPackage, int timeouts = 1000);
    }
}
