/*
 * Serializes DesFireData to a JSON string with the shared Converter.Settings.
 */
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
    public static class Serialize
    {
        public static string toJson(this DesFireData self) => JsonConvert.SerializeObject(self, Converter.Settings);
    }
}
