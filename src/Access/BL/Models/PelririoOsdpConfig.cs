using System;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Models
{
    /// <summary>
    /// The custom OSDP configuration of an HID R-module reader as one command (used by
    /// ReaderOsdpPage.sendCustomOSDPConfig): the reader service writes the custom configuration,
    /// GPIO control, baud rate, address delay and link type of the reader.
    /// </summary>
    public class PelririoOsdpConfig
    {
        public Reader Reader { get; }

        public PelririoOsdpConfig(Reader reader)
        {
            Reader = reader;
        }

        public Task<PelririoTransportContext<Nothing>> send(Action<PelririoConfigContext> handleState, ulong sessionId)
        {
            return ServiceLocator.get<IReaderService>().sendCustomOSDPConfig(Reader, handleState, sessionId);
        }
    }
}
