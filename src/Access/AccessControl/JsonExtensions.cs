/*
 * JSON helpers that embed .NET type names when writing and resolve them through ModelTypeBinder
 * when reading, plus a check for the model types listed as moved to the v2 database.
 */
namespace AccessControl
{
    using Newtonsoft.Json;
    using Cyteno.Core.Services;
    using Messages;
    using AccessUtilities;

    /// <summary>
    /// Common.cs
    /// </summary>
    public static class JsonExtensions
    {
        public static string ToJson<T>(this T i)
        {
            return JsonConvert.SerializeObject(i, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            });
        }

        public static T deserializeJson<T>(this string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All,
                    SerializationBinder = new ModelTypeBinder()
                });
            }
            catch (System.Exception i)
            {
                Log.Error(LogMessages.E(), i.Message);
                // Any failure, including malformed or null input, is logged and yields default(T),
                // which is null for reference types.
                return default(T);
            }
        }

        public static bool isMigratedToDBv2(this System.Type type)
        {
            // True for exactly the BuildingAccess, Reader and CardSystem models.
            return type == typeof(com.cyrodor.Access.Models.BuildingAccess) || type == typeof(com.cyrodor.Access.Models.Reader) || type == typeof(com.cyrodor.Access.Models.CardSystem);
        }
    }
}
