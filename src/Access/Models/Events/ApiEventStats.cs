/*
 * An event record for one API request, adding the request URL, method and data to EventStats; only
 * RequestUrl is added to the field map, under API_URL.
 */
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models.Events
{
    public class ApiEventStats : EventStats
    {
        public ApiEventStats() { }

        public const string API_URL_API = "API_URL";

        public string RequestUrl { get; set; }

        public string Method { get; set; }

        public string Data { get; set; }


        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();

            map[API_URL_API] = nameof(RequestUrl);

            return map;
        }
    }
}
