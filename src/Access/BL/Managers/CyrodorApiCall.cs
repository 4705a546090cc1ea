using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using Newtonsoft.Json.Linq;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// A request of CyrodorApi, sent when its result is asked for. A model of this app
    /// (com.cyrodor.Access.Models.Model) is filled by its own Parse, a CyrodorAccessResponse
    /// wraps the record, object gives the JSON itself (JObject); any other type is read from the
    /// JSON by name.
    /// </summary>
    public class CyrodorApiCall
    {
        private const string DataKey = "DATA";
        private const string RowsKey = "ROWS";

        private readonly Func<CancellationToken, Task<JSONObject>> iSend;

        public CyrodorApiCall(Func<CancellationToken, Task<JSONObject>> send)
        {
            iSend = send;
        }

        public async Task<T> GetObjectAsync<T>(CancellationToken cancellationToken = default(CancellationToken))
        {
            return ToObject<T>(await iSend(cancellationToken));
        }

        /// <summary>
        /// The rows of a list answer (ROWS, or DATA.ROWS); an empty list when there are none.
        /// </summary>
        public async Task<IList<T>> GetObjectsAsync<T>(CancellationToken cancellationToken = default(CancellationToken))
        {
            JSONObject response = await iSend(cancellationToken);
            IList<T> result = new List<T>();
            JSONArray rows = response?.Get(RowsKey) as JSONArray ?? (response?.Get(DataKey) as JSONObject)?.Get(RowsKey) as JSONArray;
            if (rows != null)
            {
                for (int i = 0, count = rows.Length(); i < count; i++)
                {
                    result.Add(ToObject<T>(rows.GetJSONObject(i)));
                }
            }
            return result;
        }

        public static T ToObject<T>(JSONObject json)
        {
            if (json == null)
            {
                return default(T);
            }
            if (json.Get(DataKey) is JSONObject data)
            {
                json = data;
            }
            if (typeof(Model).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
            {
                Model model = (Model)Activator.CreateInstance(typeof(T));
                model.Parse(json);
                return (T)model;
            }
            if (typeof(T).IsGenericType && typeof(T).GetGenericTypeDefinition() == typeof(CyrodorAccessResponse<>))
            {
                // A response wraps the record the JSON holds.
                object response = Activator.CreateInstance(typeof(T));
                object value = typeof(CyrodorApiCall).GetMethod(nameof(ToObject)).MakeGenericMethod(typeof(T).GetGenericArguments()[0]).Invoke(null, new object[] { json });
                typeof(T).GetProperty("Value").SetValue(response, value);
                return (T)response;
            }
            if (typeof(T) == typeof(object))
            {
                return (T)(object)JObject.Parse(json.ToString());
            }
            return System.Text.Json.JsonSerializer.Deserialize<T>(json.ToString(), sOptions);
        }

        private static readonly System.Text.Json.JsonSerializerOptions sOptions = new System.Text.Json.JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true
        };
    }
}
