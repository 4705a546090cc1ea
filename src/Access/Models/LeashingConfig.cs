/*
 * Holds a pair of UUIDs read from a server JSON object. LEASHING_UUID and BACKGROUND_UUID are
 * mapped onto the two properties through Base's field map. Building a POST or PUT body is refused,
 * so the model is only ever parsed, never sent.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class LeashingConfig : BaseIdentity
    {
        public string LeashingUUID { get; set; }

        public string BackgroundUUID { get; set; }

        #region APIs
        private const string LEASHING_UUID_API = "LEASHING_UUID";
        private const string BACKGROUND_UUID_API = "BACKGROUND_UUID";
        #endregion

        #region constructors
        public LeashingConfig() : base()
        {
        }

        public LeashingConfig(JSONObject json)
        {
            this.Parse(json);
        }

        protected override IDictionary<string, string> fieldMap()
        {
            // The base map is extended rather than replaced, so identity keys from BaseIdentity
            // still parse.
            var map = base.fieldMap();
            map[LEASHING_UUID_API] = "LeashingUUID";
            map[BACKGROUND_UUID_API] = "BackgroundUUID";
            return map;
        }

        protected override JSONObject toPost()
        {
            throw new NotSupportedException("LeashingConfig is a special entity. Don't support ToPost in model.");
        }

        protected override JSONObject toPut()
        {
            throw new NotSupportedException("LeashingConfig is a special entity. Don't support ToPut in model.");
        }
        #endregion
    }
}
