using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AccessControl;
using AccessUtilities;
using Platform;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.DB.Entity;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.wallet.authV2.Models;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core.Services;
using com.cyrodor.Access.Models.BLE;

namespace com.cyrodor.Access.BL.Managers
{        
    public partial class ReaderManager : BaseParentGenericManager<Reader, ChildStore<Reader>>
    {
        private static IList<string> tagsForLogging = new List<string> { "presentSensorConfig","sensorInputConfig", "telnetServerConfig"};

        #region Access
        private static readonly object LockerDisconnect = new object();

        public async Task<AuthenticationResult> AccessLf(BuildingAccess ba, Reader reader, OpenDoorType openType, LfRequestContext lfContext)
        {
            var address = lfContext.guidDevice.ToString();
            try
            {
                OnStartOpenDoor?.Invoke(reader, address, ba);
                var result = await AccessControl.access(lfContext.connectedDevice, () => AccessLfHelper(ba, reader, openType, lfContext), false);

                // When the reader is busy, the helper result is not used for the outcome; only its
                // DESFire flag is copied into the BUSY result.
                if (result.IsActive || result.IsLocked)
                {
                    Log.Debug(TAG, "Access is busy");
                    return new AuthenticationResult(new OpenDoorResult(OpenResult.Busy, string.Empty)
                    {
                        IsOverDESFire = result.Value.OpenDoorResult.IsOverDESFire
                    });
                }

                Log.Debug(TAG, "Access is not busy");
                OnStartVibrate?.Invoke(reader, address, ba);
                // Last-used time is recorded only on success and only when the address is not a
                // helper of this reader.
                if (result.Value?.OpenDoorResult?.Result == OpenResult.Success && !reader.IsHelper(address))
                {
                    await ManagerRegistry.BuildingAccesses.UpdateLastUsed(ba, DateTime.UtcNow);
                }
                return result.Value;
            }
            finally
            {
                // This runs in the finally block, so every non-primary open resets the response
                // mode even when the access throws.
                if (openType != OpenDoorType.PRIMARY)
                {
                    reader.ResponseMode = ResponseUIType.RequestResponseGatewayNoRelayPulse;
                }
                // Stop is raised in finally, so each start event is paired with a stop, whether
                // the call succeeds, reports busy or throws.
                OnStopOpenDoor?.Invoke(reader, address, ba);
            }
        }

        public async Task<AuthenticationResult> AccessHf(
            BuildingAccess ba,
            Reader reader,
            LfRequestContext lfContext,
            Action<Reader, BuildingAccess> onConnected,
            Action<AccessReportInfo> onSendAccessReport,
            bool handleTapOutInCentralMode
        )
        {
            var result = await AccessControl.access(lfContext.connectedDevice, () =>
            AccessHfHelper(ba, reader, lfContext, onConnected, onSendAccessReport, handleTapOutInCentralMode), true);
            // A null result or a null value skips the last-used update, and the building access is
            // stored again with the new time.
            if (result?.Value?.Result == OpenResult.Success)
            {
                ba.LastUsed = DateTime.UtcNow;
                await ManagerRegistry.BuildingAccesses.Set(ba);
            }

            OpenDoorResult response = result?.Value;
            // A busy reader overrides any result, so BUSY is returned even when a value was
            // produced.
            if (result != null && (result.IsActive || result.IsLocked))
            {
                response = new OpenDoorResult(OpenResult.Busy, string.Empty);
            }

            return new AuthenticationResult(response, reader)
            {
                BuildingAccess = ba
            };
        }
        #endregion Access

        #region HF Configs
        public async Task<bool> UpdateConfigToReaderHelper(Reader reader, LfRequestContext lfContext, bool throwTransportException)
        {
            var result = await AccessControl.access(lfContext.connectedDevice, async () =>
                {
                    // The caller's token is saved here and put back in the finally block, so a
                    // timeout token never outlives this call on the shared context.
                    var originToken = lfContext.cancellationToken;
                    // A timeouts value of zero or below leaves the caller's token in place, with
                    // no extra deadline.
                    if (lfContext.timeouts > 0)
                    {
                        var cancellationTokenSource = new CancellationTokenSource();
                        cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(lfContext.timeouts));
                        lfContext.cancellationToken = cancellationTokenSource.Token;
                    }
                    try
                    {
                        return await ReaderManagerHelper.ReadPelririoInfoHelper(reader, lfContext, 0, throwTransportException, true);
                    }
                    finally
                    {
                        lfContext.cancellationToken = originToken;
                    }
                }, false);
            // Success requires the guarded call to have run, meaning neither active nor locked,
            // and to have reported success; a null value counts as failure.
            return !result.IsActive && !result.IsLocked && (result.Value?.isSuccess ?? false);
        }
        #endregion HF Configs

        private static readonly BLEParams BLESecureParams = new BLEParams(
            "FCCF1623-4E1C-11E6-BEB8-9E71128CAE77",
            "7a420001-3285-3812-84f2-4524897cdcba",
            "7a420003-3285-3812-84f2-4524897cdcba",
            "7a420002-3285-3812-84f2-4524897cdcba",
            "7a420004-3285-3812-84f2-4524897cdcba");

        #region V2

        private static readonly object Locker = new object();

        private class ReaderManagerV2 : RepositoryServiceBase<Reader, ReaderEntity>
        {
            public ReaderManagerV2(IEntityCache<Reader, ReaderEntity> repository) : base(repository)
            {
            }

            /// <summary>
            /// Readers are selected by card system id with no practical row limit.
            /// </summary>
            public override IList<Reader> listByParent(long parentId) => repository.Select(entity => entity.CardSystemId == parentId, int.MaxValue, false).ToList();
        }

        #endregion V2
    }
}
