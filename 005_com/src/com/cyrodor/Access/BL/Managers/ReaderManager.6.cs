using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Polly;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core.Extensions;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using ProtoBuf;
using Xamarin.Forms;
using Cyrodor.ZalleRix.CardSimLib;
using AccessControl;
using AccessUtilities;
using App.Bluetooth;
using Platform;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class ReaderManager : BaseParentGenericManager<Reader, ChildStore<Reader>>
    {
        public async Task<PelririoTransportContext<Nothing>> EnableDFU(Reader reader)
        {
            LogInfo("EnableDFU");
            var flag = true;
            BLESecureParams.PeripheralUUID = reader.Identifier;
            try
            {
                var cardSystem = ManagerRegistry.CardSystems.Get(reader.CardSystemIdFromSerial);
                var key = "00000000000000000000000000000000";
                if (cardSystem != null && !string.Equals(reader.Serial, "0000000000000000"))
                {
                    key = ReaderManagerHelper.getTransportKey(cardSystem.AesKey, reader.Serial);
                }

                ((IBleAdapterService)PelririoDeviceCommProvider.Session.Transport()).Adapter().IsForceRefreshCache = true;
                PelririoDeviceCommProvider.Session.Setup(BLESecureParams, Cyrodor.ZalleRix.CardSimLib.Card.CardType.Wiegand26, Cyrodor.ZalleRix.CardSimLib.Card.Technology.Hid, key);
                await PelririoDeviceCommProvider.Session.InitializeAsync(reader.IsUniversalSensor);
                if (PelririoDeviceCommProvider.Session.Transport().Reader().CanWrite)
                {
                    await PelririoDeviceCommProvider.Session.ReadCommandApdu().TimeoutAfter(3000, true);
                    await PelririoDeviceCommProvider.Session.WriteSecureAsync(HexConverter.ToHex(""));
                    await PelririoDeviceCommProvider.Session.ReadCommandApdu().TimeoutAfter(3000, true);
                }
                else
                {
                    await PelririoDeviceCommProvider.Session.DeinitializeAsync();
                }
            }
            catch (Exception ex)
            {
                LogInfo("Enable DFU ex= "+ex);
                return new PelririoTransportContext<Nothing>(false, false);
            }
            finally
            {
                try
                {
                    PelririoDeviceCommProvider.Session.CleanUp();
                }
                catch (Exception ex)
                {
                    LogInfo("ignore EnableDFU ex= " + ex);
                }
                ((IBleAdapterService)PelririoDeviceCommProvider.Session.Transport()).Adapter().IsForceRefreshCache = false;
            }
            return new PelririoTransportContext<Nothing>(flag, false);
        }

        public async Task<PelririoTransportContext<ConfigResult>> HandleReadFromSensorV2(Reader reader, SensorConfiguration.ReaderConfigType type, CancellationToken cancellationToken, Action<PelririoConfigContext> handleState)
        {
            var result = new ConfigResult();
            try
            {
                var key = string.Empty;
                try
                {
                    var cardSystem = ManagerRegistry.CardSystems.Get(reader.CardSystemIdFromSerial);
                    key = "00000000000000000000000000000000";
                    if (cardSystem != null && !string.Equals(reader.Serial, "0000000000000000"))
                    {
                        key = ReaderManagerHelper.getTransportKey(cardSystem.AesKey, reader.Serial);
                    }
                    return await PerformReadFromSensorV2(reader, type, cancellationToken, key, handleState);
                }
                finally
                {
                    PelririoDeviceCommProvider.Session.CleanUp();
                }
            }
            finally
            {
                LogInfo("Config result " + result.ToString());
            }
        }

        public async Task<PelririoTransportContext<byte[]>> ReadApduCommandV2(LfRequestContext lfContext, int failedAttempts)
        {
            var result = await HandleApduCommandV2(ApduCmd.GET_SET_CMD, lfContext, null, Cyrodor.ZalleRix.CardSimLib.APDU_CMD_TYPE.GetCommand, true, failedAttempts);
            return result;
        }

        public async Task<PelririoTransportContext<byte[]>> WriteSecureV2(LfRequestContext lfContext, int failedAttempts)
        {
            return await HandleApduCommandV2(ApduCmd.SET_CMD, lfContext, Array.Empty<byte>(), Cyrodor.ZalleRix.CardSimLib.APDU_CMD_TYPE.WriteSecure, false, failedAttempts);
        }

        public async Task<SerialParser> InitializeOfflinePelririoExecution(string command, long cardSystemID, int txPower = -1, string doorName = "-1",
            string serialHex = "-1", string pelririoKey = "-1", bool isRead = true, string encryptData = "-1")
        {
            return string.Equals(command, "-1")
                ? await ManagerRegistry.CardSystems.GenerateManufacture(cardSystemID, "-1", "-1", "-1", "-1", "-1", false, "-1")
                : await ManagerRegistry.CardSystems.GenerateManufacture(cardSystemID, command, txPower == -1 ? "-1" : HexConverter.ToHex(ReaderManager.getRssi(txPower)), string.Equals(doorName, "-1") ? "-1" : HexConverter.TextToHex(doorName),
                    serialHex, string.Equals(pelririoKey, "-1") ? "-1" : pelririoKey,
                    isRead, encryptData);
        }
    }
}
