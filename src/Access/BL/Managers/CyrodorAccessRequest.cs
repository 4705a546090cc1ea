using com.cyrodor.Access.Models;
using Cyteno.Core.JSON;
using Newtonsoft.Json.Linq;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// What a CyrodorApi write sends: the signed-in user whose token signs it, the record id,
    /// the account it acts for, the values and further conditions.
    /// </summary>
    public class CyrodorAccessRequest
    {
        public User loggedInUser { get; set; }

        public long id { get; set; }

        public long accountId { get; set; }

        public object values { get; set; }

        public Where additionalConditions { get; set; }

        /// <summary>
        /// The body: id (when set), the values' fields and the conditions' fields.
        /// </summary>
        public JSONObject ToJson()
        {
            JObject body = new JObject();
            if (id > 0)
            {
                body["id"] = id;
            }
            if (values != null)
            {
                body.Merge(JObject.FromObject(values));
            }
            if (additionalConditions?.AndDictionary != null)
            {
                body.Merge(JObject.FromObject(additionalConditions.AndDictionary));
            }
            return new JSONObject(body);
        }
    }

    /// <summary>
    /// Conditions that must all hold (fields of AndDictionary).
    /// </summary>
    public class Where
    {
        public object AndDictionary { get; set; }
    }
}
