/*
 * Drives an APDU exchange with a reader through the registered IAuthV2Management service.
 * StartConfigManagement opens the exchange and returns the first command. Callers then answer with
 * SendResponseApdu and fetch the next command with ReadCommandApdu. ExtendWatchDog can run
 * alongside to resend an init package. StopConfigManagement ends the session through the reader
 * manager. The ErrorDetailV2 results are stored in locals and not inspected.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;
using Cyrodor.ZalleRix.CardSimLib.Card;
using com.cyrodor.wallet.authV2.Services.Contracts;
using com.cyrodor.wallet.authV2.Models;

namespace AuthV2Bridge
{
    public class CardReaderManager : IAuthV2Flow, IAuthV2
    {
        public async Task<byte[]> StartConfigManagement(Reader reader, bool enableDesfire)
        {
            IAuthV2Management authV2Management = AuthEngineRegistry.get<IAuthV2Management>();
            // The delay is a long but gets cast to int for Task.Delay. In the default unchecked
            // context, values above int.MaxValue wrap around.
            long delay = await authV2Management.getDelay();
            ManagementContextV2 context = new ManagementContextV2(reader.uuid, EnumMapper.map(Technology.Type4), EnumMapper.map(Cyrodor.ZalleRix.CardSimLib.Card.CardType.PelririoManagement), enableDesfire);
            ErrorDetailV2 error = await authV2Management.initExchanger(context, 4);
            // The first command is read only after the service-reported delay has fully elapsed.
            await Task.Delay((int)delay);
            byte[] responseData = await authV2Management.readCommandApdu(reader.uuid, 5);
            return responseData;
        }

        public async Task SendResponseApdu(Reader reader, byte[] datas)
        {
            ErrorDetailV2 error = await AuthEngineRegistry.get<IAuthV2Management>().sendResponseApdu(reader.uuid, datas);
            // Every response is followed by a fixed 100 ms pause before the method completes.
            await Task.Delay(100);
        }

        public async Task<byte[]> ReadCommandApdu(Reader reader)
        {
            byte[] responseData = await AuthEngineRegistry.get<IAuthV2Management>().readCommandApdu(reader.uuid, 7);
            return responseData;
        }

        public async Task ExtendWatchDog(Reader reader, System.Threading.CancellationToken cancellationToken)
        {
            // Cancelling during either delay throws TaskCanceledException. The explicit check also
            // stops the send when cancellation lands as the first delay ends. One uncancelled call
            // takes about 13 seconds.
            await Task.Delay(6000, cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();
            ErrorDetailV2 error = await AuthEngineRegistry.get<IAuthV2Management>().sendInitPackage(reader.uuid, new byte[] { 64, 3 });
            await Task.Delay(7000, cancellationToken);
        }

        public async Task StopConfigManagement(Reader reader)
        {
            // Disconnection goes through ManagerRegistry.Readers rather than the auth management
            // service.
            await ManagerRegistry.Readers.DisconnectManagement(reader.uuid);
        }
    }
}
