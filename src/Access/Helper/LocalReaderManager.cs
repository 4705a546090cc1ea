using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// What a transport carries to the server.
    /// </summary>
    public enum TransportType
    {
        Reader
    }

    /// <summary>
    /// One transport: its kind, the reader it carries and whether metering is on (the pages turn
    /// it on against the live server).
    /// </summary>
    public class TransportModel
    {
        public TransportType type { get; set; }
        public Reader reader { get; set; }
        public bool meteringOn { get; set; }
    }

    /// <summary>
    /// Carries a configured reader to the server and the local store (used by
    /// BaseParamsPage): ReaderManager.CreateUpdate creates it under the current account when
    /// it has no id yet, else updates it, and stores what the server returned. Nothing here
    /// reads meteringOn.
    /// </summary>
    public class LocalReaderManager
    {
        public static LocalReaderManager Instance { get; } = new LocalReaderManager();

        public async Task TransportAsync(TransportModel model)
        {
            switch (model.type)
            {
                case TransportType.Reader:
                    await global::Platform.ManagerRegistry.Readers.CreateUpdate(model.reader);
                    break;
            }
        }
    }
}
