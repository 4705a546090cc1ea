/*
 * Response body holding a data object and an error detail, turned into JSON by toJson with
 * Json.NET default settings.
 */
using Newtonsoft.Json;

namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class DataBody
    {
        public object Data { get; set; }
        public ErrorDetail Error { get; set; }

        public string toJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
