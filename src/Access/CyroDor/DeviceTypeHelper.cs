using System;
using Cyrodor.ZalleRix.CardSimLib;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.CyroDor
{
    /// <summary>
    /// Names a reader's hardware type (used by the installer list cell and the sensor header). The
    /// hardware type is a ChipType value; an unknown or unidentified one gets the translated
    /// "unidentified" name, which the callers leave out.
    /// </summary>
    public static class DeviceTypeHelper
    {
        public static string GetDeviceTypeName(this int hardwareType)
        {
            var chipType = (ChipType)hardwareType;
            if (chipType == ChipType.UNDEFINED || chipType == ChipType.UNIDENTIFIED || !Enum.IsDefined(typeof(ChipType), chipType))
            {
                return TranslationData.SENSOR_TYPE_NAME_UNIDENTIFIED;
            }
            return chipType.ToString();
        }
    }
}
