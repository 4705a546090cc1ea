/*
 * Read-only event metadata from the server: event types, each with a type, description and group,
 * and a response that holds those types along with the list of group names. Both classes reject
 * create and update bodies by throwing NotSupportedException. The response fills its two lists
 * through the parseList override, which the base parser calls with each array's server key.
 */
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class EventType : BaseIdentity
    {
		/// <summary>
		/// Same text as the ActionFilter names ALL_EVENTS and LAST_LOCATION_SEEN.
		/// </summary>
		public const string ALL_EVENTS="ALL_EVENTS";
		public const string LAST_LOCATION_SEEN = "LAST_LOCATION_SEEN";
		private const string TYPE_API = "TYPE";
		private const string DESCRIPTION_API = "DESCRIPTION";
		private const string GROUP_API = "GROUP";
        
        public string Type { get; set; }
		public string Description { get; set; }
		public string Group { get; set; }

		public EventType()
		{
		}

		public EventType(JSONObject json)
		{
			Parse(json);
		}

		protected override IDictionary<string, string> fieldMap()
		{
			IDictionary<string, string> keyMap = base.fieldMap();
			keyMap[TYPE_API] = nameof(Type);
			keyMap[DESCRIPTION_API] = nameof(Description);
			keyMap[GROUP_API] = nameof(Group);
			return keyMap;
		}

		protected override JSONObject toPost()
		{
			throw new System.NotSupportedException("EventType is a special entity. Don't support ToPost in model.");
		}

		protected override JSONObject toPut()
		{
			throw new System.NotSupportedException("EventType is a special entity. Don't support ToPut in model.");
		}
	}

    public class EventDataResponse : BaseIdentity
    {
	    private const string EVENT_TYPES_API = "EVENT_TYPES";
		private const string EVENT_GROUPS_API = "EVENT_GROUPS";
		public IList<EventType> EventTypes { get; set; }

		public IList<string> EventGroups { get; set; }

		public EventDataResponse()
		{
		}

		public EventDataResponse(JSONObject json)
		{
			Parse(json);
		}

		protected override IDictionary<string, string> fieldMap()
		{
			IDictionary<string, string> keyMap = base.fieldMap();
			keyMap[EVENT_TYPES_API] = nameof(EventTypes);
			keyMap[EVENT_GROUPS_API] = nameof(EventGroups);
			return keyMap;
		}

		/// <summary>
		/// The base handling runs first, and then these two keys are handled here. Each call
		/// replaces the list instead of appending to it, so a repeated key keeps only the last
		/// array.
		/// </summary>
		protected override void parseList(string serverKey, JSONArray array)
		{
			base.parseList(serverKey, array);
			if (string.Equals(serverKey, EVENT_GROUPS_API))
			{
				EventGroups = new List<string>();
				for (var i = 0; i < array.Length(); i++)
				{
					var jsonObject = array.Get(i);
					// A null element becomes an empty string, because Convert.ToString returns ""
					// for null.
					EventGroups.Add(System.Convert.ToString(jsonObject));
				}
			}
			else if (string.Equals(serverKey, EVENT_TYPES_API))
			{
				// Each array element is parsed into an EventType.
				EventTypes = genericParse<EventType>(array);
			}
		}

		protected override JSONObject toPost()
		{
			throw new System.NotSupportedException("EventDataResponse is a special entity. Don't support ToPost in model.");
		}

		protected override JSONObject toPut()
		{
			throw new System.NotSupportedException("EventDataResponse is a special entity. Don't support ToPut in model.");
		}
	}
}
