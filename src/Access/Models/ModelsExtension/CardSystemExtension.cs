/*
 * Converts a CardSystem to the wallet CardSystem firmware message and answers which transport
 * channels it offers. Each channel check is a membership test on TransportChannels.
 */
using com.cyrodor.Access.Models;
using System;
using System.Linq;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class CardSystemExtension
    {
        /// <summary>
        /// Convert.ToUInt32 throws OverflowException on negative or too-large IDs. The AES key goes
        /// into the masterKey field.
        /// </summary>
        public static Cyrodor.ZalleRix.CardSimLib.Proto.Wallet.CardSystem ToFirmwareModel(this CardSystem cardSystem) {
            return new Cyrodor.ZalleRix.CardSimLib.Proto.Wallet.CardSystem {
                Id = Convert.ToUInt32(cardSystem.ID),
                buildingSystemId = Convert.ToUInt32(cardSystem.BuildingSystemID),  
                masterKey = ByteString.CopyFrom(cardSystem.AesKey)
            };
        }
        /// <summary>
        /// An empty channel list gives false; a null one makes Any throw ArgumentNullException.
        /// </summary>
        public static bool IsSupportCyrodorBLE(this CardSystem cs) => cs.TransportChannels.Any(e => e == TransportChannel.CYRODOR_BLE);
        public static bool IsSupportAndroidHCE(this CardSystem cs) => cs.TransportChannels.Any(e => e == TransportChannel.ANDROID_HCE);
        public static bool IsSupportMifareDesfire(this CardSystem cs) => cs.TransportChannels.Any(e => e == TransportChannel.PHYSICAL_DESFIRE);
        public static bool IsSupportAppleAccess(this CardSystem cs) => cs.TransportChannels.Any(e => e == TransportChannel.APPLE_ACCESS);
        public static bool IsSupportAppleVas(this CardSystem cs) => cs.TransportChannels.Any(e => e == TransportChannel.APPLE_VAS);
        public static bool IsSupportHID(this CardSystem cs) => cs.TransportChannels.Any(e => e == TransportChannel.HID_ICLASS);
    }
}
