/*
 * Enum helpers: a match-any test across a params list, and a mapping from integer codes to
 * LogLevel.
 */
using System;
using Cyteno.Core.Services;

namespace Cyteno.Core.Extensions
{
    public static class EnumExtension
    {
        /// <summary>
        /// A null or empty list yields false. Enum.Equals needs the same enum type and value, so
        /// members of different enums never match. A null receiver throws.
        /// </summary>
        public static bool EqualsAny(this Enum value, params Enum[] list)
        {
            var flag = false;
            if(list != null && list.Length > 0)
            {
                // The loop ends at the first match.
                for(int i = 0, length = list.Length; i < length && !flag; i++)
                {
                    if(value.Equals(list[i]))
                    {
                        flag = true;
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Only 512 and 1024 are recognised; every other value, 0 included, maps to OFF.
        /// </summary>
        public static LogLevel ConvertFrom(int value)
        {
            var convertLogLevel = LogLevel.OFF;

            switch(value)
            {
                case 512:
                    convertLogLevel = LogLevel.INFO;
                    break;
                case 1024:
                    convertLogLevel = LogLevel.DEBUG;
                    break;
            }
            return convertLogLevel;
        }
    }
}
