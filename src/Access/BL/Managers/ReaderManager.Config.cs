using System;
using System.Threading;
using System.Threading.Tasks;
using Access.Sdk;
using AccessControl;
using AccessUtilities;
using Platform;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Cyteno.Core.Services;
using Reader = com.cyrodor.Access.Models.Reader;
using EventType = com.cyrodor.Access.Models.Events.EventType;
using CardType = com.cyrodor.wallet.authV2.Models.Card.CardType;
using Technology = com.cyrodor.wallet.authV2.Models.Card.Technology;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The reader's configuration mode as the installer page drives it (used by
    /// AdminInstallerPage; the reads as in the twin A/l.cs): entering it, turning the app's
    /// authentication off, and the LF reads of a reader's version and hardware information, each
    /// handing on to the LF session (ReaderSessionHelper), the reader info read
    /// (ReaderManagerHelper) and the event tracker (BleEventManager).
    /// </summary>
    public partial class ReaderManager
    {
        public static ReaderManager instance
        {
            get { return ManagerRegistry.Readers; }
        }

        public static ReaderManagerBl geteBl()
        {
            return ReaderManagerBl.Default;
        }

        /// <summary>
        /// The reader as the server holds it (fetched by its serial); null when the fetch failed.
        /// </summary>
        public async Task<Reader> readSensorFromServerAsync(Reader reader)
        {
            try
            {
                return await ServiceLocator.get<IReaderService>().fetchBySerial(reader.Serial, reader);
            }
            catch (Exception e)
            {
                Log.Exception(nameof(ReaderManager), nameof(readSensorFromServerAsync), e);
                return null;
            }
        }

        /// <summary>
        /// Enters configuration mode as a configuration run does (Config): leashing is unpaused and
        /// scanning and the beacon are stopped.
        /// </summary>
        public async Task goToConfig(Reader reader, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            LeashingManager.SetLeashingPaused(false);
            await AppManager.GetInstance().TurnScanningAndBeaconOff();
        }

        /// <summary>
        /// Turns the app's authentication off: scanning, the beacon and the leashing connection.
        /// </summary>
        public async Task authenticationOff(Reader reader, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            await AppManager.GetInstance().TurnScanningAndBeaconOff();
            await LeashingManager.GetConnectionDevice().Off();
        }

        /// <summary>
        /// Runs a read on the reader over a fresh LF request context (DESFire when the reader can
        /// authenticate over it), tracked as the given event. Failures of the read are logged and
        /// give the dummy result; a cancellation throws.
        /// </summary>
        public async Task<PelririoTransportContext<Nothing>> readTransport(Reader reader, CancellationTokenSource ctsRemote, Func<Reader, LfRequestContext, CancellationTokenSource, Task<PelririoTransportContext<Nothing>>> readAction, EventType eventType = default)
        {
            PelririoTransportContext<Nothing> assumedResult = PelririoTransportContext<Nothing>.dummy();
            CancellationTokenSource cts = ctsRemote ?? new CancellationTokenSource();
            CancellationToken cancellationToken = cts.Token;

            var scanning = AuthEngineRegistry.get<IAuthV2Scanning>();
            var requestContext = new LfRequestContext(reader);
            requestContext.sendInitPackage = true;
            requestContext.sendDisconnect = false;
            requestContext.waitForResponse = true;
            requestContext.connectedDevice = reader.uuid;
            requestContext.cancellationToken = cancellationToken;
            requestContext.guidDevice = AuthEngineRegistry.get<IAuthV2Util>().parseUuid(reader.uuid);
            requestContext.requestDelay = await scanning.getDelay();
            requestContext.isLeashingService = false;
            requestContext.cardType = CardType.Desfire;
            requestContext.technology = Technology.Type4;
            requestContext.enableDESFire = ManagerRegistry.BleDesFire.canAuthV2(reader);
            reader.EventNumberOfFailedAttempts = 0;

            try
            {
                assumedResult = await ManagerRegistry.BleEvents.trackReadHardwareEvent(eventType, readAction, reader, requestContext, cts);
            }
            catch (Exception exception)
            {
                Log.Exception(nameof(ReaderManager), nameof(readTransport), exception);
            }

            cancellationToken.ThrowIfCancellationRequested();
            return assumedResult;
        }

        /// <summary>
        /// Reads the reader's version in one LF session, which is ended afterwards.
        /// </summary>
        public async Task<PelririoTransportContext<Nothing>> readVersionWrapper(Reader reader, LfRequestContext requestContext, CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                return await ReadPelririoInfo(reader, requestContext);
            }
            finally
            {
                await ReaderSessionHelper.EndLF(requestContext, cancellationTokenSource.Token.IsCancellationRequested);
            }
        }

        /// <summary>
        /// Opens the LF session, reads the reader's hardware information in it and always ends it
        /// (told whether the read was cancelled); a reader that gave no version gives the dummy.
        /// </summary>
        public async Task<PelririoTransportContext<Nothing>> writerConfigToSensorAndRead(Reader reader, LfRequestContext requestContext, CancellationTokenSource cancellationTokenSource)
        {
            CancellationToken cancellationToken = cancellationTokenSource.Token;
            PelririoTransportContext<Nothing> hardwareInfoResponse = PelririoTransportContext<Nothing>.dummy();

            try
            {
                if (!await ReaderSessionHelper.BeginLF(requestContext, reader).ShowLoadingText(TranslationData.GET_HARDWARE_INFOS, () => cancellationTokenSource.Cancel(), cancellationToken))
                {
                    return new PelririoTransportContext<Nothing>(false);
                }

                requestContext.sendInitPackage = false;
                requestContext.sendDisconnect = false;
                hardwareInfoResponse = await ReaderManagerHelper.ReadPelririoInfoHelper(reader, requestContext, -1, false, false).ShowLoadingText(TranslationData.GET_HARDWARE_INFOS, () => cancellationTokenSource.Cancel(), cancellationToken);

                if (reader.Version == null)
                {
                    return PelririoTransportContext<Nothing>.dummy();
                }
            }
            finally
            {
                await ReaderSessionHelper.EndLF(requestContext, cancellationToken.IsCancellationRequested).ShowLoadingText(TranslationData.GET_HARDWARE_INFOS, () => cancellationTokenSource.Cancel(), cancellationToken);
            }

            return hardwareInfoResponse;
        }
    }

    /// <summary>
    /// The reader layer the installer pages reach through ReaderManager.geteBl(): its instance is
    /// the app's reader manager.
    /// </summary>
    public class ReaderManagerBl
    {
        public static ReaderManagerBl Default { get; } = new ReaderManagerBl();

        public ReaderManager instance
        {
            get { return ReaderManager.instance; }
        }
    }
}
