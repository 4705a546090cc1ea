/*
 * One entry of a leashing power list: a single string Value read from the "VALUE" key, which
 * LeashingPower translates to a UI mode.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class LeashingPowerValue: BaseIdentity
    {
        private const string VALUE_API = "VALUE";

        public string Value { get; set; }
        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[VALUE_API] = nameof(Value);
            return map;
        }
        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            // Sets Value for its key but still defers to the base and returns the base's result.
            if(string.Equals(serverKey, VALUE_API))
            {
                Value = jObj.GetString(VALUE_API);
            }
            return base.parseCustom(serverKey, jObj);
        }
    }
}
