using System;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Utils;
using EventType = com.cyrodor.Access.Models.Events.EventType;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    /// <summary>
    /// The reader exchanges of the reader information page: the tracked read of a reader, its
    /// hardware information over an LF session, and the configuration packets the key
    /// programming and factory reset send.
    /// </summary>
    public static class SensorTransportRequest
    {
        private const string TAG = nameof(SensorTransportRequest);

        /// <summary>
        /// Reads the reader with readAction, tracked as eventType (ReaderManager's readTransport,
        /// the direct read of the left-out A.l.A, does that work).
        /// </summary>
        public static Task<PelririoTransportContext<Nothing>> SyncSensor(Reader reader, CancellationTokenSource cancellationTokenSource,
            Func<Reader, LfRequestContext, CancellationTokenSource, Task<PelririoTransportContext<Nothing>>> readAction, EventType eventType)
        {
            return ReaderManager.geteBl().instance.readTransport(reader, cancellationTokenSource, readAction, eventType);
        }

        /// <summary>
        /// Opens an LF session with the reader, reads its hardware information (kept on the reader;
        /// an administrator's read is also stored) and ends the session.
        /// </summary>
        public static async Task<PelririoTransportContext<Nothing>> ConnectSensor(bool isAdmin, Reader sensor, LfRequestContext lfContext, CancellationTokenSource cancellationTokenSource)
        {
            var cancellationToken = cancellationTokenSource?.Token ?? default(CancellationToken);
            lfContext.cancellationToken = cancellationToken;
            try
            {
                if (!await ReaderSessionHelper.BeginLF(lfContext, sensor))
                {
                    return new PelririoTransportContext<Nothing>(false);
                }
                // BeginLF opened the session: the read neither resends the init package nor
                // disconnects.
                lfContext.sendInitPackage = false;
                lfContext.sendDisconnect = false;
                return await ReaderManagerHelper.ReadPelririoInfoHelper(sensor, lfContext, -1, false, isAdmin);
            }
            finally
            {
                await ReaderSessionHelper.EndLF(lfContext, cancellationToken.IsCancellationRequested);
            }
        }

        /// <summary>
        /// Sends a configuration packet to the reader in its own LF session. The reader is given
        /// back when it answered with success, else null. waitForResponse (null: true) tells
        /// whether the reader's answer is awaited.
        /// </summary>
        public static async Task<Reader> ActivateNonce(Reader reader, byte[] packet, CancellationTokenSource cancellationTokenSource, bool? waitForResponse)
        {
            if (packet == null)
            {
                return null;
            }
            var cancellationToken = cancellationTokenSource?.Token ?? default(CancellationToken);
            var lfContext = await newRequest(reader, cancellationToken);
            lfContext.waitForResponse = waitForResponse ?? true;
            try
            {
                if (!await ReaderSessionHelper.BeginLF(lfContext, reader))
                {
                    return null;
                }
                lfContext.sendInitPackage = false;
                var response = await ReaderSessionHelper.SendLFCommand(lfContext, packet.toHexString());
                Cyteno.Core.Services.Log.Debug(TAG, "ActivateNonce............. isSuccess: " + (response?.isSuccess ?? false));
                return (response?.isSuccess ?? false) || !lfContext.waitForResponse ? reader : null;
            }
            finally
            {
                await ReaderSessionHelper.EndLF(lfContext, cancellationToken.IsCancellationRequested);
            }
        }

        /// <summary>
        /// Sends a whole configuration packet and waits for the reader's answer (see ActivateNonce).
        /// </summary>
        public static Task<Reader> RequestSensorConfiguration(Reader reader, CancellationTokenSource cancellationTokenSource, byte[] packet)
        {
            return ActivateNonce(reader, packet, cancellationTokenSource, true);
        }

        private static async Task<LfRequestContext> newRequest(Reader reader, CancellationToken cancellationToken)
        {
            return new LfRequestContext(reader)
            {
                sendInitPackage = true,
                sendDisconnect = true,
                waitForResponse = true,
                requestDelay = await com.cyrodor.Access.CyroDor.Kernel.Extensions.GetService<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Scanning>().getDelay(),
                connectedDevice = reader.uuid,
                guidDevice = com.cyrodor.Access.CyroDor.Kernel.Extensions.GetService<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Util>().parseUuid(reader.uuid),
                isLeashingService = false,
                cardType = com.cyrodor.wallet.authV2.Models.Card.CardType.ETHERLAND_60BIT,
                technology = com.cyrodor.wallet.authV2.Models.Card.Technology.DESFire,
                enableDESFire = Kernel.Instance.canAuthV2(reader),
                cancellationToken = cancellationToken,
            };
        }
    }
}
