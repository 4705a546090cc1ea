/*
 * Looks up enum members by exact name or by integer value, scanning all declared members.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Access.Sdk
{
    public static class EnumParser
    {
        /// <summary>
        /// If no member's name matches exactly, First throws InvalidOperationException.
        /// </summary>
        public static T find<T>(string value)
            where T : Enum =>
            list<T>().First(k => k.ToString() == value);

        public static T find<T>(int value, T def = default)
            where T : Enum
        {
            // Unboxing to int throws InvalidCastException for enums whose underlying type is not
            // int. When nothing matches, def is returned.
            var matches = list<T>().Where(k => (int)(object)k == value);
            return matches.Any() ? matches.First() : def;
        }

        private static IEnumerable<TEnum> list<TEnum>()
            where TEnum : Enum =>
            Enum.GetValues(typeof(TEnum)).Cast<TEnum>();
    }
}
