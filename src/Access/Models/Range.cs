/*
 * Holds an optional pair of long bounds. It is parsed from and written back to a two-part text
 * such as "0-31", split on a separator the caller can change.
 */
using System;
using Cyteno.Core;

namespace com.cyrodor.Access.Models
{
    /**
     * It's a number range.
     * Example:: 0-31 123-126
     **/
    public class Range
    {
        public long? Min {get;set;}

        public long? Max {get;set;}

        public bool IsEmpty {
            get{
                return !Min.HasValue && !Max.HasValue;
            }
        }

        public Range()
        {
        }

        /// <summary>
        /// Min and Max change only when the text splits into exactly two parts that both parse as
        /// long; "123-126" sets Min 123 and Max 126, while "5" or "1-2-3" leave both as they were.
        /// </summary>
        public void FromJsonValue (string value, string separate = "-") {
            if (string.IsNullOrEmpty(value)) return;
            if (value.IndexOf(separate) == -1) return;

            var s = value.Split( new string[] {separate}, StringSplitOptions.RemoveEmptyEntries);
            if (s == null || s.Length != 2) return;

            long vMin = 0, vMax = 0;
            if (! long.TryParse(s[0], out vMin) ||
                ! long.TryParse(s[1], out vMax)) return;

            Min = vMin;
            Max = vMax;
        }

        public string ToJsonValue(string separate = "-") {
            return IsEmpty? string.Empty: Min.Value.ToString() + separate + Max.Value.ToString() ;
        }
    }
}
