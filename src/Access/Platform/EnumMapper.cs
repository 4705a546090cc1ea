using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using Polly;
using System;
using System.IO.Compression;
using Cyrodor.ZalleRix.CardSimLib.Card;
using System.Net.Http;
using ProtoBuf;
using com.cyrodor.Access;

namespace Platform
{
    /// <summary>
    /// Provides a set of static extensions for enum type conversions.
    /// </summary>
    public static class EnumMapper
    {
        /// <summary>
        /// Maps the specified device connection state.
        /// </summary>
        /// <param name="input">The input.</param>
        public static Plugin.BLE.Abstractions.EventArgs.DeviceConnectionState map(this com.cyrodor.wallet.authV2.EventArgs.DeviceConnectionState input)
        {
            // Matching is by member name, not numeric value, so both enums must share names. A
            // name missing from the target type makes Enum.Parse throw ArgumentException. Parsing
            // is case-sensitive.
            return (Plugin.BLE.Abstractions.EventArgs.DeviceConnectionState)Enum.Parse(typeof(Plugin.BLE.Abstractions.EventArgs.DeviceConnectionState), input.ToString());
        }

        /// <summary>
        /// Maps the specified device connection status.
        /// </summary>
        /// <param name="input">The input.</param>
        public static Plugin.BLE.Abstractions.EventArgs.DeviceConnectionStatus map(this com.cyrodor.wallet.authV2.EventArgs.DeviceConnectionStatus input)
        {
            // Same name-based mapping; a value not defined in the source enum stringifies as a
            // number and Enum.Parse then takes it as that numeric value.
            return (Plugin.BLE.Abstractions.EventArgs.DeviceConnectionStatus)Enum.Parse(typeof(Plugin.BLE.Abstractions.EventArgs.DeviceConnectionStatus), input.ToString());
        }

        #region Wallet

        /// <summary>
        /// Maps the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        public static Cyrodor.ZalleRix.CardSimLib.Card.CardType map(this com.cyrodor.wallet.authV2.Models.Card.CardType input)
        {
            // Converts by name between the two CardType enums; renaming a member on either side
            // breaks the mapping at run time, not at compile time.
            return (Cyrodor.ZalleRix.CardSimLib.Card.CardType)Enum.Parse(typeof(Cyrodor.ZalleRix.CardSimLib.Card.CardType), input.ToString());
        }

        /// <summary>
        /// Maps the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        public static com.cyrodor.wallet.authV2.Models.Card.CardType map(this Cyrodor.ZalleRix.CardSimLib.Card.CardType input)
        {
            // Reverse of the CardType mapping, with the same rule that names must match exactly.
            return (com.cyrodor.wallet.authV2.Models.Card.CardType)Enum.Parse(typeof(com.cyrodor.wallet.authV2.Models.Card.CardType), input.ToString());
        }

        /// <summary>
        /// Maps the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        public static Cyrodor.ZalleRix.CardSimLib.Card.Technology map(this com.cyrodor.wallet.authV2.Models.Card.Technology input)
        {
            // Converts Technology by name, so the numeric values of the two enums may differ
            // without effect.
            return (Cyrodor.ZalleRix.CardSimLib.Card.Technology)Enum.Parse(typeof(Cyrodor.ZalleRix.CardSimLib.Card.Technology), input.ToString());
        }

        /// <summary>
        /// Maps the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        public static com.cyrodor.wallet.authV2.Models.Card.Technology map(this Cyrodor.ZalleRix.CardSimLib.Card.Technology input)
        {
            // Reverse Technology mapping; throws ArgumentException for any name the target enum
            // lacks.
            return (com.cyrodor.wallet.authV2.Models.Card.Technology)Enum.Parse(typeof(com.cyrodor.wallet.authV2.Models.Card.Technology), input.ToString());
        }
        #endregion
    }
}
