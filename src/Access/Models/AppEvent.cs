using System;
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// <para>
    /// Temporary code of AppEvent which receive from the APIs houses the info that is used to create a message box.
    /// This is a special entity as we will use everything received from the API. No need to compare to see 
    /// different and unlike other entities, no support calling toUpdateJSON or toCreateJSON.
    /// </para>
    /// Contains properties for displaying the event, and optionally an action to execute after the event is displayed
    /// </summary>
    public class AppEvent : BaseIdentity
    {
        const string APP_EVENT_MESSAGE_API = "TYPE_MESSAGE";

        const string APP_EVENT_MESSAGE_CODE_API = "TYPE_CODE";

        const string APP_EVENT_TITLE_API = "TITLE_MESSAGE";

        const string APP_EVENT_TITLE_CODE_API = "TITLE_CODE";

        const string APP_EVENT_TYPE_API = "TYPE";

        const string APP_EVENT_DURATION_API = "DURATION_MS";

        const string APP_EVENT_ACTION_API = "ACTION";

        const string APP_EVENT_DELAY_ACTION_API = "DELAY_ACTION_MS";

        const string APP_EVENT_EXCEPTION_API = "EXCEPTION_MESSAGE";

        const string APP_EVENT_EXCEPTION_CODE_API = "EXCEPTION_CODE";

        const string APP_EVENT_PROPERTIES_API = "PROPERTIES";

        public int ActionDelay { get; set; } = -1;

        public AppAction Action { get; set; }

        public string Exception { get; set; }

        public string ExceptionCode { get; set; }

        public string Message { get; set; }

        public string MessageCode { get; set; }

        /// <summary>
        /// Duration of message in milliseconds (optional).
        /// </summary>
        public int Duration { get; set; } = -1;

        public string Title { get; set; }

        public string TitleCode { get; set; }

        public MessageType Type { get; set; }

        public AppEventProperties EventProperties { get; set; }

        public long AccountID { get; set; } = -1;

        public long UserID { get; set; } = -1;

        public bool IgnoreUnHandle { get; set; } = true;

        public AppEvent() { }
        /// <summary>
        /// Builds the event directly from server JSON. Properties keep their -1 or default values
        /// when a key is absent.
        /// </summary>
        public AppEvent(JSONObject json)
        {
            Parse(json);
        }

        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> mapping = base.fieldMap();
            mapping[APP_EVENT_MESSAGE_API] = nameof(Message);
            mapping[APP_EVENT_MESSAGE_CODE_API] = nameof(MessageCode);
            mapping[APP_EVENT_TITLE_API] = nameof(Title);
            mapping[APP_EVENT_TITLE_CODE_API] = nameof(TitleCode);
            mapping[APP_EVENT_TYPE_API] = nameof(Type);
            mapping[APP_EVENT_DURATION_API] = nameof(Duration);
            mapping[APP_EVENT_ACTION_API] = nameof(Action);
            mapping[APP_EVENT_DELAY_ACTION_API] = nameof(ActionDelay);
            mapping[APP_EVENT_EXCEPTION_API] = nameof(Exception);
            mapping[APP_EVENT_EXCEPTION_CODE_API] = nameof(ExceptionCode);
            mapping[APP_EVENT_PROPERTIES_API] = nameof(EventProperties);
            return mapping;
        }

        /// <summary>
        /// PROPERTIES is parsed into its own AppEventProperties object. A value that is present but
        /// not an object is passed in as null after the "as" cast.
        /// </summary>
        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (APP_EVENT_PROPERTIES_API.Equals(serverKey))
            {
                var prop = jObj.Get(APP_EVENT_PROPERTIES_API);
                EventProperties = prop != null ? new AppEventProperties(prop as JSONObject) : null;
                return true;
            }

            return base.parseCustom(serverKey, jObj);
        }

        /// <summary>
        /// This entity is receive-only, so serialising it for POST always throws.
        /// </summary>
        protected override JSONObject toPost()
        {
            throw new NotSupportedException("ExceptionBehavior is a special entity. Don't support ToPost in model.");
        }

        /// <summary>
        /// Serialising for PUT always throws as well, for the same reason.
        /// </summary>
        protected override JSONObject toPut()
        {
            throw new NotSupportedException("ExceptionBehavior is a special entity. Don't support ToPut in model.");
        }
    }
}
