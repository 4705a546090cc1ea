/*
 * Paging and filter request for the server: PagingFilter holds start, limit, sort and filter
 * values under upper-case JSON names, and the toJson extension serializes it with Newtonsoft using
 * the shared Converter.Settings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace com.cyrodor.Access.Models
{
    public class PagingFilter
    {
        private const string START_API = "START";

        private const string LIMIT_API = "LIMIT";
        
        private const string STATUS_API = "STATUS";

        private const string ORDER_API = "ORDER";

        private const string ORDER_BY_API = "ORDER_BY";

        private const string TYPE_API = "TYPE";

        private const string FIRMWARE_S_O_CS_API = "FIRMWARE_S_O_CS";

        [JsonProperty(START_API)]
        public int start { get; set; }
        
        [JsonProperty(LIMIT_API)]
        public int limit { get; set; }

        /// <summary>
        /// Declared as System.Array, so an array of any element type is written as a JSON array.
        /// </summary>
        [JsonProperty(STATUS_API)]
        public Array status { get; set; }

        [JsonProperty(ORDER_API)]
        public string order { get; set; }

        [JsonProperty(ORDER_BY_API)]
        public string orderBy { get; set; }

        [JsonProperty(TYPE_API)]
        public string type { get; set; }

        [JsonProperty(FIRMWARE_S_O_CS_API)]
        public Array firmwareType { get; set; }

    }

    public static class SerializePagingFilter
    {
        public static string toJson(this PagingFilter self) => JsonConvert.SerializeObject(self, Converter.Settings);
    }

}
