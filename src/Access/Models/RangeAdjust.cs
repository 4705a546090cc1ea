/*
 * Keeps up to three RSSI strings for a chip and builds matching lists from them. Each filled slot
 * adds its reading to RSSI and a fixed distance (30, 60 or 90) to Distance, and the preserved
 * arrays turn those lists into integers. fieldMap adds the uppercase keys and their property names
 * to the base map.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.cyrodor.Access.Models
{
    public class RangeAdjust : BaseIdentity
    {
        public const string CHIP_TYPE = "CHIP_TYPE";
        public const string MODEL = "MODEL";
        public const string NAME = "NAME";
        public const string RSSI_1 = "RSSI_1";
        public const string RSSI_2 = "RSSI_2";
        public const string RSSI_3 = "RSSI_3";

        public int ChipType { get; set; }

        /// <summary>
        /// Each slot is checked on its own, so with only Rssi_2 and Rssi_3 set the result is
        /// ";60;90"; the split in preservedDistancesInCm drops the empty first entry.
        /// </summary>
        public string Distance {
            get
            {
                string distance = "";
                if (!string.IsNullOrEmpty(Rssi_1)) { distance += "30"; }
                if (!string.IsNullOrEmpty(Rssi_2)) { distance += ";60"; }
                if (!string.IsNullOrEmpty(Rssi_3)) { distance += ";90"; }
                return distance;
            }
        }

        public string Name { get; set; }
        public string Model { get; set; }
        public string RSSI
        {
            get
            {
                string rssi = "";
                if (!string.IsNullOrEmpty(Rssi_1)) { rssi += Rssi_1; }
                if (!string.IsNullOrEmpty(Rssi_2)) { rssi += ";" + Rssi_2; }
                if (!string.IsNullOrEmpty(Rssi_3)) { rssi += ";" + Rssi_3; }
                return rssi;
            }
        }

        public string Rssi_1 { get; set; }
        public string Rssi_2 { get; set; }
        public string Rssi_3 { get; set; }

        public int[] preservedPowers
        {
            get
            {
                // Returns null when no slot is set; with Rssi_1 "-60" and Rssi_3 "-80" it gives
                // {-60, -80}, which lines up index by index with {30, 90} from
                // preservedDistancesInCm.
                return !string.IsNullOrEmpty(this.RSSI) ? (from x in this.RSSI.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) select Convert.ToInt32(x)).ToArray() : null;
            }
        }

        public int[] preservedDistancesInCm
        {
            get
            {
                return !string.IsNullOrEmpty(this.Distance) ? (from x in this.Distance.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) select Convert.ToInt32(x)).ToArray() : null;
            }
        }

        protected override IDictionary<string, string> fieldMap()
        {
            var fields = base.fieldMap();

            fields[CHIP_TYPE] = "ChipType";
            fields[MODEL] = "Model";
            fields[NAME] = "Name";
            fields[RSSI_1] = "Rssi_1";
            fields[RSSI_2] = "Rssi_2";
            fields[RSSI_3] = "Rssi_3";
            // This line runs after the base entries are loaded, so it replaces any ID mapping the
            // base map already holds.
            fields["ID"] = "ID";

            return fields;
        }
    }
}
