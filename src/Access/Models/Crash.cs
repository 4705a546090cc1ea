/*
 * Stores a crash report as JSON text with an ID and user name. The constructor serializes the
 * given JSONObject to text once, and Json parses that text into a new JSONObject on every read.
 */
using System;

using Newtonsoft.Json;

using Cyteno.Core.JSON;
using Cyteno.Core.Extensions;
using Cyteno.Core.Utils;

namespace com.cyrodor.Access.Models
{
    public class Crash : BaseIdentity
    {
        [JsonIgnore]
        public JSONObject Json
        {
            get
            {
                return new JSONObject(JsonText);
            }
        }
        public String JsonText { get; set; }
        public String UserName { get; set; }
        /// <summary>
        /// Empty log - no action is made
        /// </summary>
        public Crash() { }

        /// <summary>
        /// The second argument is stored as UserName. json must not be null, because init calls
        /// ToString on it.
        /// </summary>
        public Crash(long id, String uri, JSONObject json)
        {
            init(id, uri, json);
        }

        private void init(long id, String userName, JSONObject json)
        {
            this.ID = id;
            this.UserName = userName;
            this.JsonText = json.ToString();
        }
    }
}
