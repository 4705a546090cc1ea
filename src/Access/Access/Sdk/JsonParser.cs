/*
 * Deserializes a JSON envelope into DataBody, ignoring nulls and unknown members, then returns its
 * data converted to the requested type along with its error.
 */
#nullable enable
using com.cyrodor.wallet.sdk.lib.Models;
using Newtonsoft.Json;

namespace Access.Sdk
{
    public static class JsonParser
    {
        private static readonly JsonSerializerSettings settings =
            new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };

        public static (T, ErrorDetail?) parseData<T>(string jsonStr)
        {
            var result = parseDataBody(jsonStr);
            // With no Data, the result is default plus the envelope's error. If Data is already a
            // T, it is returned with a null error. Otherwise Data's ToString text is deserialized
            // as T and the error is kept.
            return result.Data == null
                ? (default, result.Error)
                : !(result.Data is T data)
                    ? (JsonConvert.DeserializeObject<T>(result.Data?.ToString(), settings), result.Error)
                    : (data, null);
        }

        public static ErrorDetail? parseError(string jsonStr) =>
            parseDataBody(jsonStr).Error;

        private static DataBody parseDataBody(string k) =>
            JsonConvert.DeserializeObject<DataBody>(k, settings);
    }
}
