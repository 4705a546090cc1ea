namespace com.cyrodor.Access.BL.Managers.Helper {
    using com.cyrodor.Access.Models;
    using Platform;
    using System.Threading.Tasks;

    public static partial class ReaderSessionHelper {
        /// <summary>
        /// Asks for the reader to download its configuration again, after its keys were programmed
        /// or it was factory reset: the reader is marked for download and saved to the server
        /// (ReaderManager.CreateUpdate).
        /// </summary>
        public static async Task<Reader> RequestConfigurationDownload(Reader reader) {
            reader.IsDownload = true;
            return await ManagerRegistry.Readers.CreateUpdate(reader);
        }
    }
}
