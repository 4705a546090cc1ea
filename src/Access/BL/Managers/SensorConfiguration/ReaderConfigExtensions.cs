using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using AccessControl;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// The conversions the configuration script applies to step data: values to hex, hex to bytes,
    /// and a step's hex payload into the one-command configuration the reader takes at once.
    /// </summary>
    public static class ReaderConfigExtensions
    {
        /// <summary>
        /// Four bytes, low byte first, as hex.
        /// </summary>
        public static string ToHexString(this uint value)
        {
            return HexConverter.ToHex(new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) });
        }

        public static byte[] ToUTF32(this string value)
        {
            return Encoding.UTF32.GetBytes(value ?? string.Empty);
        }

        /// <summary>
        /// The bytes a hex string spells.
        /// </summary>
        public static byte[] Array(this string hex)
        {
            return HexConverter.HexToByteArray(hex);
        }

        /// <summary>
        /// Starts the management session a configuration runs on, with DESFire for readers that
        /// take it (Gen3/Gen4), and reports whether the reader answered; the server's check of the
        /// steps does not come with it, so no step is filtered.
        /// </summary>
        public static async System.Threading.Tasks.Task<ReaderCommandCheckResponse> StartConfigManagement(this Platform.IAuthV2Flow configExchanger, Reader reader)
        {
            var answer = await configExchanger.StartConfigManagement(reader, reader.IsGen3OrGen4());
            return new ReaderCommandCheckResponse
            {
                CommandSuccessful = answer != null,
                ResultType = answer != null ? 0 : ReaderCommandCheckResponse.READER_RESULT_TYPE_FAILURE
            };
        }

        public static void LogExceptionIfCannot(this Exception exception)
        {
            Log.Exception(nameof(ReaderConfigScript), exception.Message, exception);
        }

        /// <summary>
        /// Sets the named property of the one-command configuration from a step's hex payload.
        /// </summary>
        public static void SetData(this Cyrodor.ZalleRix.CardSimLib.Proto.Configuration configuration, Reader reader, string propertyName, string data)
        {
            setProperty(configuration, propertyName, data);
        }

        /// <summary>
        /// Sets the property the tag names (creating the sections on its path) of the Wi-Fi
        /// one-command configuration from a step's hex payload.
        /// </summary>
        public static void SetData(this WifiAppConfig configuration, ConfigTAG tag, string data)
        {
            object current = configuration;
            while (tag.Child != null)
            {
                var section = findProperty(current, tag.PropName);
                if (section == null)
                {
                    return;
                }
                var value = section.GetValue(current);
                if (value == null)
                {
                    value = Activator.CreateInstance(section.PropertyType);
                    section.SetValue(current, value);
                }
                current = value;
                tag = tag.Child;
            }
            setProperty(current, tag.PropName, data);
        }

        private static PropertyInfo findProperty(object target, string name)
        {
            return target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        private static void setProperty(object target, string name, string data)
        {
            var property = findProperty(target, name);
            if (property == null || !property.CanWrite)
            {
                return;
            }
            property.SetValue(target, fromHex(property.PropertyType, data));
        }

        private static object fromHex(Type type, string data)
        {
            var bytes = HexConverter.HexToByteArray(data ?? string.Empty);
            if (type == typeof(byte[]))
            {
                return bytes;
            }
            if (type == typeof(string))
            {
                return Encoding.UTF8.GetString(bytes);
            }
            if (type == typeof(bool))
            {
                return bytes.Any(b => b != 0);
            }
            var underlying = type.IsEnum ? Enum.GetUnderlyingType(type) : type;
            if (underlying.IsPrimitive)
            {
                // Numbers come low byte first, as the data providers write them.
                ulong number = 0;
                for (var i = Math.Min(bytes.Length, 8) - 1; i >= 0; i--)
                {
                    number = (number << 8) | bytes[i];
                }
                var value = Convert.ChangeType(number, underlying);
                return type.IsEnum ? Enum.ToObject(type, value) : value;
            }
            using (var stream = new MemoryStream(bytes))
            {
                return ProtoBuf.Serializer.NonGeneric.Deserialize(type, stream);
            }
        }
    }
}
