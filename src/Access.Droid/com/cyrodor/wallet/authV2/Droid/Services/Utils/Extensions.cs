/*
 * Translates between the wallet's own model classes and the entity types of the Android SDK
 * bindings, in both directions, as extension methods. Outbound mappers turn configuration and
 * request models into SDK entities. They share the enum mappers for card type, card data type and
 * technology, so an unknown enum value falls back to a default or to null. Inbound mappers turn
 * SDK results such as beacons, peripherals, connection states and errors into app models. Most
 * mappers pass a null input through as null, but a few create an empty object, throw, or read the
 * input without a check. The sensor mapper instead builds callbacks that unbox Java arguments into
 * .NET values.
 */
using System;
using Android.Util;
using com.cyrodor.wallet.authV2.EventArgs;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Card;
using com.cyrodor.wallet.authV2.Utils;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities;
using Java.Lang;
using eAdapterLfRequestContext = Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.LfRequestContext;
using eAdapterManagementContext = Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.ManagementContext;
using eAuthV2BleConfig = Com.Cyrodor.Swdk.Auth.V2.Entities.BleConfig;
using eBleDesfireData = Com.Cyrodor.Swdk.Desfire.Internal.Model.BleDesfireData;
using eBluetoothPeripheralV2 = Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BluetoothPeripheralV2;
using eCertificateDataV2 = Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2;
using eCertificateV2 = Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateV2;
using eDataConnectionState = Com.Cyrodor.Swdk.Auth.V2.Entities.Adapter.DataConnectionState;
using eTechnology = Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.Technology;
using eTransactionInfo = Com.Cyrodor.Swdk.Desfire.Models.TransactionInfo;
using HceTransactionInfo = com.cyrodor.wallet.authV2.Models.HceTransactionInfo;
using eCardType = Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardType;
using eCardDataType = Com.Cyrodor.Swdk.Auth.V2.Entities.Enums.CardDataType;
using BleConfigV2 = com.cyrodor.wallet.authV2.Models.BleConfigV2;
using ManagementContextV2 = com.cyrodor.wallet.authV2.Models.ManagementContextV2;
using BluetoothPeripheralV2 = com.cyrodor.wallet.authV2.Models.BluetoothPeripheralV2;
using BeaconV2 = com.cyrodor.wallet.authV2.Models.BeaconV2;
using LfRequestContext = com.cyrodor.wallet.authV2.Models.LfRequestContext;
using CertificateV2 = com.cyrodor.wallet.authV2.Models.Certificate.CertificateV2;
using CertificateDataV2 = com.cyrodor.wallet.authV2.Models.Certificate.CertificateDataV2;
using CoreCertificateDataV2 = Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.Certificate.CertificateDataV2;
using AppletContextV2 = com.cyrodor.wallet.authV2.Models.AppletContextV2;
using BleResponseContextV2 = com.cyrodor.wallet.authV2.Models.BleResponseContextV2;
using ErrorDetailV2 = com.cyrodor.wallet.authV2.Models.ErrorDetailV2;
using eAppletContextV2 = Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.AppletContextV2;
using eBleResponseContextV2 = Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.BleResponseContextV2;
using AppletContext = Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.AppletContextV2;
using KeyCreatorV2 = com.cyrodor.wallet.authV2.Models.KeyCreatorV2;
using BeaconModel = Com.Cyrodor.Swdk.Auth.V2.Entities.Converted.BeaconV2;


namespace com.cyrodor.wallet.authV2.Droid.Services.Utils;

public static class Extensions
{
    private const string TAG = "ExtensionsV2";

    /// <summary>
    /// A null input passes through as null; otherwise the entity's ToString text becomes the first
    /// field and its Message the second.
    /// </summary>
    public static ErrorDetailV2? toErrorDetail(this Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities.ErrorDetailV2? error)
    {
        if (error != null)
        {
            return new ErrorDetailV2(error.ToString(), error.Message);
        }

        return null;
    }

    /// <summary>
    /// Values reach the SDK constructor by position, so the argument order must match that
    /// constructor, not the order the locals are read. The advertising UUID is second and the
    /// advertising interval fifth.
    /// </summary>
    public static eAuthV2BleConfig? map(this BleConfigV2? other)
    {
        if (other == null)
        {
            return null;
        }
        
        var power = other.power;
        var advertisingInterval = other.advertisingInterval;
        var serverUUID = other.serverUUID;
        var advertiseSapLocalName = other.advertiseSapLocalName;
        var appIdDataGenerator = other.appIdDataGenerator;
        var maxConnection = other.maxConnection;
        
        return new eAuthV2BleConfig(power, other.advertisingUUID, serverUUID, advertiseSapLocalName, advertisingInterval, appIdDataGenerator, maxConnection);
    }

    /// <summary>
    /// Builds the SDK request context by position. The constructor takes sendInitPackage before
    /// sendDisconnect, unlike the order in which the values are read below, so any new argument
    /// must be slotted by the constructor's order.
    /// </summary>
    public static eAdapterLfRequestContext? map(this LfRequestContext? other)
    {
        if (other == null)
        {
            return null;
        }

        var waitForResponse = other.waitForResponse;
        var sendDisconnect = other.sendDisconnect;
        var sendInitPackage = other.sendInitPackage;
        var sendDisconnect2 = sendDisconnect;
        // The timeouts value is multiplied by 1000 in long arithmetic, so a timeouts of 3 gives
        // 3000 for the delay.
        var delayMilliseconds = other.timeouts * 1000L;
        var retry = other.retry;
        var connectedDevice = other.connectedDevice;
        var isLeashingService = other.isLeashingService;
        var requestDelay = other.requestDelay;
        // Each enum goes through a different fallback: an unmapped card type becomes Lf, an
        // unmapped data type becomes null, and an unmapped technology becomes Mifare.
        var cardType = other.cardType.map();
        var cardDataType = other.cardDataType.map();
        var cardDataValue = other.cardDataValue;
        var technology = other.technology.map();
        var cardType2 = cardType;
        var connectedDevice2 = connectedDevice;
        var isLeashingService2 = isLeashingService;
        var cardDataValue2 = cardDataValue;
        var cardDataType2 = cardDataType;
        var isUniversal = other.isUniversal;
        // A zero or negative anti-passback value becomes null; a positive value such as 7 is boxed
        // as a Java Integer holding 7.
        var antiPassback = (other.antiPassback <= 0) ? null : new Integer(other.antiPassback);
        var enableDESFire = other.enableDESFire;
        // The hex form is produced only when anti-passback data is present; otherwise null is
        // passed on.
        var antiPassbackHex = other.antiPassbackData?.toHexString();
        return new eAdapterLfRequestContext(waitForResponse, sendInitPackage, sendDisconnect2, delayMilliseconds, retry, requestDelay, technology, cardType2, connectedDevice2, isLeashingService2, cardDataValue2, cardDataType2, isUniversal, antiPassback, enableDESFire, antiPassbackHex);
    }

    /// <summary>
    /// A value outside the four listed cases maps to null rather than to a default.
    /// </summary>
    private static eCardDataType? map(this CardDataType other)
    {
        switch(other)
        {
            case CardDataType.MifareData: return eCardDataType.MifareData;
            case CardDataType.PivData: return eCardDataType.PivData;
            case CardDataType.WindowHelloCardData: return eCardDataType.WindowHelloCardData;
            case CardDataType.PivAndWindowHelloCardData: return eCardDataType.PivAndWindowHelloCardData;
        }
        return null;
    }

    /// <summary>
    /// Any card type not listed falls back to eCardType.Lf.
    /// </summary>
    public static eCardType? map(this CardType other)
    {
        return other switch
        {
            CardType.PIV => eCardType.Piv,
            CardType.Desfire => eCardType.Desfire,
            CardType.MifareClassic1k => eCardType.MifareClassic1k,
            CardType.MifareClassic4k => eCardType.MifareClassic4k,
            CardType.MifareClassic16k => eCardType.MifareClassic16k,
            CardType.PelririoManagement => eCardType.PelririoManagement,
            CardType.Lf => eCardType.Lf,
            CardType.FidoU2fHid => eCardType.FidoU2fHid,
            CardType.Bootloader => eCardType.Bootloader,
            CardType.SelfEnrollment => eCardType.SelfEnrollment,
            CardType.SafeProx => eCardType.SafeProx,
            CardType.ExtenderLf => eCardType.ExtenderLf,
            CardType.MifareClassic256bytes => eCardType.MifareClassic256bytes,
            _ => eCardType.Lf,
        };
    }

    /// <summary>
    /// Any technology other than PCSC, Mifare or Type4 falls back to Mifare.
    /// </summary>
    public static eTechnology map(this Technology other)
    {
        return other switch
        {
            Technology.PCSC => eTechnology.Pcsc,
            Technology.Mifare => eTechnology.Mifare,
            Technology.Type4 => eTechnology.Type4,
            _ => eTechnology.Mifare,
        };
    }


    /// <summary>
    /// Uses the same technology and card type mappers, so unknown values become Mifare and Lf here
    /// too.
    /// </summary>
    public static eAdapterManagementContext? map(this ManagementContextV2? other)
    {
        if (other == null)
        {
            return null;
        }

        return new eAdapterManagementContext
            {
                CardTechnology = other.cardTech.map(),
                CardType = other.cardType.map(),
                Uuid = other.uuid,
                EnableDesfire = other.enableDesfire
            };
    }

    /// <summary>
    /// Wraps the shared sensor interface in a CreatorSensorWrapper. Each bound Kotlin function
    /// unboxes its Java arguments and forwards the call to the wrapped instance.
    /// </summary>
    public static CreatorSensorWrapper? map(this ICreatorSensorShared? other)
    {
        if (other == null)
        {
            return null;
        }
        var wrapper = new CreatorSensorWrapper();
        // Numeric arguments arrive as Java strings, and a non-string or null becomes "0".
        // Convert.ToUInt32 then throws on text that is not a non-negative 32-bit number, such as
        // "-1" or "abc".
        wrapper.BindTransportKey(new KtFunction((v1, v2) =>
        {
            var p1 = v1 is Java.Lang.String && v1 != null ? v1.ToString() : "0";
            var p2 = v2 is Java.Lang.String && v2 != null ? v2.ToString() : "0";
            return other.getTransportKey(Convert.ToUInt32(p1), Convert.ToUInt32(p2));
        }));
        wrapper.BindUpdateConfigurationTime(new KtFunction((v1, v2, v3, v4) =>
        {
            // A first argument that is not a Java Long, or is null, is treated as 0.
            var p1 = v1 is Java.Lang.Long && v1 != null ? Convert.ToInt64(v1) : 0;
            var p2 = v2 is Java.Lang.String && v2 != null ? v2.ToString() : "0";
            var p3 = v3 is Java.Lang.String && v3 != null ? v3.ToString() : "0";
            // v4 is dereferenced without a null check. The empty-string fallback applies only when
            // ToString itself returns null.
            other.updateConfigurationTime(p1, Convert.ToUInt32(p2), Convert.ToUInt32(p3), v4.ToString() ?? string.Empty);
        }));
        wrapper.BindUpdateSilentMode(new KtFunction((v1, v2, v3, v4) =>
        {
            // A first argument that is not a Java Integer, or is null, becomes 0.
            var p1 = v1 is Java.Lang.Integer && v1 != null ? Convert.ToInt32(v1) : 0;
            var p2 = v2 is Java.Lang.String && v2 != null ? v2.ToString() : "0";
            var p3 = v3 is Java.Lang.String && v3 != null ? v3.ToString() : "0";
            other.updateSilentMode(p1, Convert.ToUInt32(p2), Convert.ToUInt32(p3), v4.ToString() ?? string.Empty);
        }));
        wrapper.BindUpdateUniversalSupport(new KtFunction((v1, v2, v3, v4) =>
        {
            // Only a Java Boolean that converts to true yields true. Anything else, including
            // null, gives false.
            var p1 = v1 is Java.Lang.Boolean && v1 != null && Convert.ToBoolean(v1);
            var p2 = v2 is Java.Lang.String && v2 != null ? v2.ToString() : "0";
            var p3 = v3 is Java.Lang.String && v3 != null ? v3.ToString() : "0";
            other.updateUniversalSupport(p1, Convert.ToUInt32(p2), Convert.ToUInt32(p3), v4.ToString() ?? string.Empty);
        }));
        return wrapper;
    }

    public static KeyCreatorV2? map(this KeyCreatorKit? other)
    {
        if (other == null) return null;
        var identifier = other.Identifier;
        // Beacon major and minor are read through Java Number and stay null when absent. A present
        // value is cast from int to uint.
        uint? beaconMajor = ((Number?) other.BeaconMajor)?.IntValue() is { } major ? (uint?)major : null;
        uint? beaconMinor = ((Number?) other.BeaconMinor)?.IntValue() is { } minor ? (uint?)minor : null;
        var enableUniversal = other.EnableUniversal;
        var initSuccess = other.InitSuccess;
        return new KeyCreatorV2(identifier, beaconMajor, beaconMinor, enableUniversal, initSuccess);
    }

    public static BeaconV2? map(this BeaconModel? other)
    {
        // A null beacon passes through as null. The constructor receives major and minor first,
        // then ProximityUuid.
        if (other == null) return null;
        var accuracy = other.Accuracy;
        var major = other.Major;
        var minor = other.Minor;
        var power = other.Rssi;
        var rssi = other.Rssi;
        return new BeaconV2(major, minor, other.ProximityUuid, power, rssi, accuracy);
    }

    public static DeviceConnectionStatus? map(this eDataConnectionState? other)
    {
        if (other == null) return null;
        // The state is chosen from the Errror text. "lost" gives Lost, "disconnect" gives
        // Disconnected, and any other text, including null, gives Connected.
        var state = other.Errror switch
        {
            "lost" => DeviceConnectionState.Lost,
            "disconnect" => DeviceConnectionState.Disconnected,
            _ => DeviceConnectionState.Connected,
        };

        // The error code is always 0; the raw Errror text is passed as the third argument.
        var errorCode = 0;
        return new DeviceConnectionStatus(state, errorCode, other.Errror);
    }

    public static BluetoothPeripheralV2? map(this eBluetoothPeripheralV2? other)
    {
        // Unlike most mappers here, a null peripheral throws instead of returning null.
        if (other == null) throw new System.Exception("CoreBluetoothPeripheralV2 map is null");
        var name = other.Name;
        var uuid = other.Uuid;
        // Rssi becomes a nullable float through Java Number, and a missing value stays null.
        var rssi = ((Number?) other.Rssi)?.FloatValue();
        var txPowerLevel = other.TxPowerLevel;
        var manufacturerDataHexString = other.ManufacturerDataHexString;
        // Manufacturer data is converted from its hex string to bytes only when present.
        var manufacturerData = manufacturerDataHexString?.toBytes();
        // TxPowerLevel is dereferenced without a null check, so it must be set.
        return new BluetoothPeripheralV2(name, uuid, rssi, manufacturerData, txPowerLevel.IntValue(), other.AdvertiseServiceUUID);
    }

    /// <summary>
    /// Each certificate slot is mapped on its own and a null slot stays null. CHUID is copied as
    /// is.
    /// </summary>
    public static eCertificateV2? map(this CertificateV2? other)
    {
        if (other == null)
        {
            return null;
        }

        return new eCertificateV2
        {
            Authentication = other.Authentication?.map(),
            CardAuthentication = other.CardAuthentication?.map(),
            ChUID = other.CHUID,
            Encryption = other.Encryption?.map(),
            Signing = other.Signing?.map()
        };
    }

    /// <summary>
    /// Missing nullable numbers become Java boxes holding 0, so an absent EndDate becomes Long(0).
    /// PassPhrase and Url are always set to null, whatever the source holds.
    /// </summary>
    private static eCertificateDataV2? map(this CertificateDataV2? other) {
        if (other == null) return null;
        return new eCertificateDataV2 {
            BasicConst = new Integer(other.BasicConst.GetValueOrDefault()),
            Cert = other.Cert,
            CreateDate = new Long(other.CreateDate.GetValueOrDefault()),
            EndDate = new Long(other.EndDate.GetValueOrDefault()),
            Error = other.Error,
            IssuerName = other.IssuerName,
            KeyUsage = other.KeyUsage,
            Message = other.Message,
            P12 = other.P12,
            PassPhrase = null,
            PrivateKey = other.PrivateKey,
            SerialNumber = other.SerialNumber,
            Sig = other.Sig,
            SigAlg = other.SigAlg,
            SigAlgName = other.SigAlgName,
            SigAlgOld = other.SigAlgOld,
            StartDate = new Long(other.StartDate.GetValueOrDefault()),
            Status = other.Status,
            SubjectName = other.SubjectName,
            TbsCert = other.TbsCert,
            Url = null,
            Version = new Integer(other.Version.GetValueOrDefault()),
        };
    }

    /// <summary>
    /// Each delegate is wrapped in an SwdkActionCallback for the SDK. Missing flags default to
    /// false and a missing retry count to 0.
    /// </summary>
    public static eAppletContextV2? map(this AppletContextV2? other)
    {
        if (other == null)
        {
            return null;
        }

        return new eAppletContextV2
        {
            AccessReport = new SwdkActionCallback(other.accessReport),
            AutoConnect = other.autoConnect ?? false,
            CardConnectedAction = new SwdkActionCallback(other.cardConnectedAction),
            DisconnectHandler = new SwdkActionCallback(other.disconnectHandler),
            LostHandler = new SwdkActionCallback(other.lostHandler),
            Pin = other.pin,
            ReaderHandleTapOut = other.readerHandleTapOut ?? false,
            Retry = other.retry ?? 0,
            SendInitPackage = other.sendInitPackage ?? false
        };
    }

    /// <summary>
    /// A null response yields an empty context rather than null, so callers always get an object
    /// back.
    /// </summary>
    public static BleResponseContextV2 map(this eBleResponseContextV2? other)
    {
        if (other == null)
        {
            return new BleResponseContextV2();
        }
        
        // The response text is turned into bytes with the same toBytes helper used for
        // manufacturer data.
        return new BleResponseContextV2
        {
            uuid = other.Uuid,
            isOverDesfire = other.OverDesfire,
            responseBytes = other.Response.toBytes()
        };
    }

    /// <summary>
    /// There is no null check; self is read directly, so a null transaction info throws.
    /// </summary>
    public static HceTransactionInfo map(this eTransactionInfo self)
    {
        return new HceTransactionInfo
        {
            id = self.Id,
            sensorName = self.SensorName,
            serial = self.Serial,
            credentialId = self.CredentialId,
            credentialSystemId = self.CredentialSystemId,
            error = self.Error,
            successCount = self.SuccessCount
        };
    }

    /// <summary>
    /// Copies the four DESFire fields into the SDK data object by position. self must not be null.
    /// </summary>
    public static eBleDesfireData map(this BleDESFireDataWrapper self)
    {
        var credentialId = self.credentialId;
        var appId = self.appId;
        var verifyKeyNum = self.verifyKeyNum;
        var verifyKeyValue = self.verifyKeyValue;
        return new eBleDesfireData(credentialId, appId, verifyKeyNum, verifyKeyValue);
    }
}
