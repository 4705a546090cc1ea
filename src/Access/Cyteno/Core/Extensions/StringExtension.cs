using System;
using System.Globalization;
using System.Text;

namespace Cyteno.Core.Extensions
{
    public static class StringExtension
    {
        public static bool IsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// Base64 of the UTF-8 bytes of str.
        /// </summary>
        public static string Base64Encode(this string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        public static string Base64Decode(this string str)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(str));
        }

        /// <summary>
        /// Fills the {0}, {1}... places of format with args.
        /// </summary>
        public static string Expand(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// True when str has no upper-case letter.
        /// </summary>
        public static bool IsLower(this string str)
        {
            return str == str.ToLowerInvariant();
        }

        /// <summary>
        /// The index-th piece of str split at separator, e.g. "50%".SubToken(0, "%") gives "50".
        /// </summary>
        public static string SubToken(this string str, int index, string separator)
        {
            return str.Split(new[] { separator }, StringSplitOptions.None)[index];
        }

        /// <summary>
        /// True when str equals one of list; a null or empty list gives false.
        /// </summary>
        public static bool EqualsAny(this string str, params string[] list)
        {
            return list != null && Array.IndexOf(list, str) >= 0;
        }

        public static bool IsEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// The number str holds, or 0 when it holds none.
        /// </summary>
        public static int ToInt(this string str)
        {
            int value;
            return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// The number str holds, or 0 when it holds none.
        /// </summary>
        public static long ToLong(this string str)
        {
            long value;
            return long.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// The value's text, or null for null.
        /// </summary>
        public static string AsString(this object value)
        {
            return value?.ToString();
        }

        /// <summary>
        /// True for "true" in any case (a JSON bool's text), "T" or "1"; any other text, or null,
        /// is false.
        /// </summary>
        public static bool ToBooleanV2(this string str)
        {
            if (string.IsNullOrEmpty(str)) return false;
            var text = str.Trim();
            return string.Equals(text, "true", StringComparison.OrdinalIgnoreCase)
                || string.Equals(text, "T", StringComparison.OrdinalIgnoreCase)
                || string.Equals(text, "1", StringComparison.Ordinal);
        }

        public static decimal ToDecimal(this string str)
        {
            return decimal.Parse(str, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The bytes that the base64 text str holds.
        /// </summary>
        public static byte[] Base64Bytes(this string str)
        {
            return Convert.FromBase64String(str);
        }

        /// <summary>
        /// Throws UriFormatException when str is empty or is no well-formed absolute or relative
        /// URL.
        /// </summary>
        public static void ValidateURL(this string str)
        {
            if (string.IsNullOrWhiteSpace(str) || !Uri.IsWellFormedUriString(str, UriKind.RelativeOrAbsolute))
            {
                throw new UriFormatException(str);
            }
        }

        /// <summary>
        /// str with its first letter in upper case (the current culture's rule); an empty or null
        /// str is given back as it is.
        /// </summary>
        public static string ToCapital(this string str)
        {
            if (string.IsNullOrEmpty(str))
                return str;

            return char.ToUpper(str[0]) + str.Substring(1);
        }

        public static bool IsNullOrWhiteSpace(this string str)
        {
            return string.IsNullOrWhiteSpace(str);
        }

        /// <summary>
        /// True when str parses as a valid phone number for the region (or carries its own
        /// country code when region is null); unparseable input counts as no phone number.
        /// </summary>
        public static bool IsPhoneNumber(this string str, string region = null)
        {
            if (string.IsNullOrWhiteSpace(str))
                return false;
            try
            {
                var phoneUtil = PhoneNumbers.PhoneNumberUtil.GetInstance();
                return phoneUtil.IsValidNumber(phoneUtil.Parse(str, region));
            }
            catch (PhoneNumbers.NumberParseException)
            {
                return false;
            }
        }

        public static bool isPhoneNumber(this string str, string region = null)
        {
            return str.IsPhoneNumber(region);
        }

        /// <summary>
        /// True when str has the form name@domain.tld.
        /// </summary>
        public static bool IsEmail(this string str)
        {
            if (string.IsNullOrEmpty(str))
                return false;
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"^[^ \t\n\r\f\v@]+@[^ \t\n\r\f\v@]+(\.[^ \t\n\r\f\v@]+)+$");
        }

        /// <summary>
        /// True when str is a well-formed absolute http or https URL.
        /// </summary>
        public static bool IsValidUrl(this string str)
        {
            return !string.IsNullOrWhiteSpace(str)
                && Uri.TryCreate(str, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
