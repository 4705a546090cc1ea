/*
 * Parses a named SDK configuration with its list of leashing configurations from server JSON. The
 * list is built in parseList as LeashingConfig objects. Building a POST or PUT body is refused.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class SDKConfig : BaseIdentity
    {
        private const string LEASHING_CONFIG_API = "LEASHING_CONFIG";
        private const string NAME_API = "SWDK_NAME";

        #region Constractors
        public SDKConfig() : base()
        {
        }

        public SDKConfig(JSONObject json)
        {
            this.Parse(json);
        }

        public IList<LeashingConfig> LeashingConfigs {get;set;}
        public string Name { get; set; }

        #endregion

        #region protected methods
        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[LEASHING_CONFIG_API] = "LeashingConfigs";
            map[NAME_API] = "Name";

            return map;
        }

        protected override void parseList(string serverKey, JSONArray array)
        {
            // The base handling runs first. For LEASHING_CONFIG its result is then replaced by the
            // typed list.
            base.parseList(serverKey, array);
            if (String.Equals(serverKey, LEASHING_CONFIG_API))
            {
                // Each array element is parsed as a LeashingConfig, and the previous list is
                // replaced, not merged.
                this.LeashingConfigs = this.genericParse<LeashingConfig>(array);
            }
        }

        protected override JSONObject toPost()
        {
            throw new NotSupportedException("SDKConfig is a special entity. Don't support ToPost in model.");
        }

        protected override JSONObject toPut()
        {
            throw new NotSupportedException("SDKConfig is a special entity. Don't support ToPut in model.");
        }
        #endregion
    }
}
