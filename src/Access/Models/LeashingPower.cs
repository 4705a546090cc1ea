/*
 * Holds a leashing power setting read from server JSON through the base class's field map and list
 * hook. LeashingPowerValue exposes the first entry of LeashingPowerValues as a
 * LeashingPowerUIMode, and IsEditable exposes FieldPermission as a bool. Both convert through
 * static string tables, so server strings and UI values round-trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.JSON;
using Cyteno.Core.Extensions;
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
    public class LeashingPower: BaseIdentity
    {
        private const string LEASHING_POWER_VALUE_API = "LEASHING_POWER_VALUE";
        private const string FIELD_PERMISSION_API = "FIELD_PERMISSION";
        [JsonIgnore]
        private static readonly Dictionary<string, bool> FieldPermissionMap = new Dictionary<string, bool> { { "EDITABLE", true }, { "READONLY", false } };
        public string FieldPermission { get; set; }
        [JsonIgnore]
        public bool IsEditable
        {
            // A null permission counts as editable. "EDITABLE" gives true, while "READONLY" or any
            // string the map lacks, such as "editable" in another case, gives false.
            get => FieldPermission == null || (FieldPermissionMap.TryGetValue(FieldPermission, out var value) && value);
            // Writes back the map's own keys, so a value set here reads back unchanged.
            set => FieldPermission = value ? "EDITABLE" : "READONLY";
        }

        private static readonly Dictionary<string, LeashingPowerUIMode> LeashingPowerMap = new Dictionary<string, LeashingPowerUIMode> {
            { "ULTRA_LOW",LeashingPowerUIMode.ULTRA_LOW },
            { "LOW",LeashingPowerUIMode.LOW },
            { "MEDIUM",LeashingPowerUIMode.MEDIUM },
            { "HIGH",LeashingPowerUIMode.HIGH }
        };
        public LeashingPowerUIMode LeashingPowerValue
        {
            get
            {
                // With no entries the mode reads as MEDIUM rather than throwing.
                if ((LeashingPowerValues == null) || (LeashingPowerValues.Count == 0))
                {
                    return LeashingPowerUIMode.MEDIUM;
                };
                var leashingPowerSelected = LeashingPowerValues.FirstOrDefault();
                if (leashingPowerSelected == null) 
                { 
                    return LeashingPowerUIMode.MEDIUM;
                };
                // Only the first entry counts. A Value outside the four keys, or a null Value,
                // makes the dictionary indexer throw.
                return LeashingPowerMap[leashingPowerSelected.Value];
            }
            set
            {
                // Setting creates the list and a first entry when they are missing, then
                // overwrites only that entry's Value, so later entries are left as they are.
                if (LeashingPowerValues == null)
                {
                    LeashingPowerValues = new List<LeashingPowerValue>();
                };
                var leashingPowerSelected = LeashingPowerValues.FirstOrDefault();
                if (leashingPowerSelected == null)
                {
                    leashingPowerSelected = new LeashingPowerValue();
                    LeashingPowerValues.Add(leashingPowerSelected);
                }
                // Reverse lookup from enum to key. A mode with no entry yields a default pair
                // whose Key is null.
                leashingPowerSelected.Value = LeashingPowerMap.FirstOrDefault(x => x.Value == value).Key;
            }
        }

        public IList<LeashingPowerValue> LeashingPowerValues { get; set; }

        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[LEASHING_POWER_VALUE_API] = nameof(LeashingPowerValues);
            map[FIELD_PERMISSION_API] = nameof(FieldPermission);
            return map;
        }
        protected override void parseList(string serverKey, JSONArray array)
        {
            base.parseList(serverKey, array);
            if(string.Equals(serverKey, LEASHING_POWER_VALUE_API))
            {
                // A LEASHING_POWER_VALUE array replaces the whole list with the parsed entries.
                LeashingPowerValues = genericParse<LeashingPowerValue>(array);
            }
        }

    }
}
