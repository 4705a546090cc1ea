/*
 * Shared Newtonsoft.Json settings and a double converter for DESFire JSON. The toJson extension
 * serializes with these settings; the converter writes doubles as en-US strings and reads them
 * back with invariant-culture parsing.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace com.cyrodor.Access.Models
{
	internal static class Converter
    {
        /// <summary>
        /// Metadata keys such as $type are read as plain properties. Date-like strings stay
        /// strings, unknown members are skipped, and null properties are left out of output. ISO
        /// dates with no zone are taken as UTC.
        /// </summary>
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore,
            Converters =
            {
                new IsoDateTimeConverter { DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal }
            },
        };
    }

	internal class DoubleConverter : JsonConverter<double>
    {

        public override double ReadJson(JsonReader reader, Type objectType, double existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null has nothing to parse, so it reads as 0 instead of failing.
            if (reader.Value == null)
            {
                return 0;
            }
            // Parsing uses the invariant culture, matching the dot decimal mark written by WriteJson
            // on every device.
            if (!Double.TryParse(Convert.ToString(reader.Value, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out double result))
            {
                // Text that is not a number, such as "abc", gives back existingValue instead of
                // throwing. Because of AllowThousands, "1,234.5" reads as 1234.5.
                return existingValue;
            }
            return result;
        }

        public override void WriteJson(JsonWriter writer, double value, JsonSerializer serializer)
        {
            // The value is written as a JSON string, not a number token, so 1234.5 becomes
            // "1234.5".
            var output = value.ToString(new System.Globalization.CultureInfo("en-US"));
            writer.WriteValue(output);
        }
    }
}
