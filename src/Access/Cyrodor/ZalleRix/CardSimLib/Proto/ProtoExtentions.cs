/*
 * Extension methods that turn three keypad-related enums into display text taken from the
 * TranslationData resource class. Each method is a switch with one resource string per known
 * member. Each enum's Unknown member maps to the shared UNKNOW resource. Any other value falls
 * through to the enum's own ToString().
 */
using System;
using Cyrodor.ZalleRix.CardSimLib.Proto;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    public static class ProtoExtentions
    {
        /// <summary>
        /// A value with no case, such as an integer cast to KeypadDataFormat that matches no
        /// member, falls to default, so (KeypadDataFormat)99 returns "99" rather than a translated
        /// string.
        /// </summary>
        public static string ToTranslatedString(this KeypadDataFormat format)
        {
            switch (format)
            {
                case KeypadDataFormat.Ascii:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_OUTPUT_FORMAT_ASCII;
                case KeypadDataFormat.Bcd:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_OUTPUT_FORMAT_BCD;
                case KeypadDataFormat.Char:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_OUTPUT_FORMAT_CHAR;
                case KeypadDataFormat.Dorado:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_OUTPUT_FORMAT_DORADO;
                // The unknown format shares the generic UNKNOW text with the other two methods
                // instead of a keypad-specific resource.
                case KeypadDataFormat.FormatUnknown:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.UNKNOW;
                default:
                    return format.ToString();
            }
        }

        /// <summary>
        /// The mapping follows the same pattern as the format method: known modes map to
        /// SENSOR_KEYPAD_BACK_LIGHT_MODE_* resources, BlModeUnknown maps to UNKNOW, and anything
        /// else maps to its ToString() name or number.
        /// </summary>
        public static string ToTranslatedString(this BackLightMode mode)
        {
            switch (mode)
            {
                case BackLightMode.AlwaysOff:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_BACK_LIGHT_MODE_ALWAYS_OFF;
                case BackLightMode.AlwaysOn:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_BACK_LIGHT_MODE_ALWAYS_ON;
                case BackLightMode.OnByCardRead:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_BACK_LIGHT_MODE_ON_BY_CARD_READ;
                case BackLightMode.OnKeypress:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_BACK_LIGHT_MODE_ON_KEYPRESS;
                case BackLightMode.BlModeUnknown:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.UNKNOW;
                default:
                    return mode.ToString();
            }
        }

        /// <summary>
        /// The mapping covers the nested OperatingMode enum of KeypadConfig. Its two transmit modes
        /// get their own resources, and every other value is handled as in the methods above.
        /// </summary>
        public static string ToTranslatedString(this KeypadConfig.OperatingMode mode)
        {
            switch (mode)
            {
                case KeypadConfig.OperatingMode.TransmitCompletePin:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_OPERATING_MODE_TRANSMIT_COMPLETE_PIN;
                case KeypadConfig.OperatingMode.TransmitEachKey:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SENSOR_KEYPAD_OPERATING_MODE_TRANSMIT_EACH_KEY;
                case KeypadConfig.OperatingMode.OperatingModeUnknown:
                    return com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.UNKNOW;
                default:
                    return mode.ToString();
            }
        }
    }
}
