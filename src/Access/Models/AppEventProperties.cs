using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// <para>
    /// Temporary code of AppEventProperties which receive from the APIs.
    /// This is a special entity as we will use everything received from the API. No need to compare to see 
    /// different and unlike other entities, no support calling toUpdateJSON or toCreateJSON.
    /// </para>
    /// Contains properties for displaying the event, and optionally an action to execute after the event is displayed
    /// </summary>
    public class AppEventProperties : BaseIdentity
    {
        const string APP_EVENT_MESSAGE_FORMAT_PARAMS_API = "MESSAGE_FORMAT_PARAMS";

        const string APP_EVENT_MAXIMUM_PERSONAL_SSID_INSTANCE_API = "MAXIMUM_PERSONAL_SSID_INSTANCE";

        public IList<string> MessageFormatParams { get; set; }

        /// <summary>
        /// -1: Not set, no maximum personal SSID instance. Otherwise there is the max value.
        /// </summary>
        public int MaximumPersonalSSIDInstance { get; set; } = -1;
        public AppEventProperties() { }
        public AppEventProperties(JSONObject json)
        {
            Parse(json);
        }

        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> mapping = base.fieldMap();
            mapping[APP_EVENT_MESSAGE_FORMAT_PARAMS_API] = nameof(MessageFormatParams);
            mapping[APP_EVENT_MAXIMUM_PERSONAL_SSID_INSTANCE_API] = nameof(MaximumPersonalSSIDInstance);
            
            return mapping;
        }

        /// <summary>
        /// The parameter list is rebuilt each time the key is parsed. Each element is stored as its
        /// ToString() text, whatever its JSON type.
        /// </summary>
        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (APP_EVENT_MESSAGE_FORMAT_PARAMS_API.Equals(serverKey))
            {
                MessageFormatParams = new List<string>();
                // If the key holds no array, the code depends on GetJSONArray's behaviour for that
                // case.
                var jArr = jObj.GetJSONArray(serverKey);
                for (int index = 0; index < jArr.Length(); index++)
                {
                   MessageFormatParams.Add(jArr.Get(index).ToString());
                }

                return true;
            }

            return base.parseCustom(serverKey, jObj);
        }
    }
}
