/*
 * Builds a building-access notification from a JSON object by passing it to the base class's Parse
 * in the constructor. fieldMap extends the base map so that each server key, such as COMPANY_KEY,
 * is paired with the name of the property it fills. parseCustom handles the ACTION key itself and
 * hands every other key to the base.
 */
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class BuildingAccessNotification : Base
    {
        public const string COMPANY_KEY_API = "COMPANY_KEY";
        public const string USER_KEY_API = "USER_KEY";
        public const string BUILDING_ACCESS_KEY_API = "BUILDING_ACCESS_KEY";
        public const string ACTION_API = "ACTION";
        public const string UUID_API = "UUID";
        public const string BODY_MESSAGE = "BODY_MESSAGE";

        public BuildingAccessAction NotifyAction { set; get; }
        public long CompanyId { set; get; } = 0;
        public long BuildingAccessId { set; get; } = 0;
        public long UserId { set; get; } = 0;
        public string Uuid { set; get; }
        public string BodyMessage { set; get; }

        public BuildingAccessNotification(JSONObject json)
        {
            Parse(json);
        }

        protected override System.Collections.Generic.IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();

            map[COMPANY_KEY_API] = "CompanyId";
            map[USER_KEY_API] = "UserId";
            map[BUILDING_ACCESS_KEY_API] = "BuildingAccessId";
            map[ACTION_API] = "NotifyAction";
            map[UUID_API] = "Uuid";
            map[BODY_MESSAGE] = "BodyMessage";

            return map;
        }

        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (string.Equals(serverKey, ACTION_API))
            {
                // Enum.Parse matches member names case-sensitively and also accepts a numeric
                // string; any other text throws ArgumentException.
                NotifyAction = (BuildingAccessAction)System.Enum.Parse(typeof(BuildingAccessAction), jObj.GetString(ACTION_API));
                // Returns true for ACTION only; every other key goes through the base
                // implementation.
                return true;
            }
            return base.parseCustom(serverKey, jObj);
        }
    }
}
