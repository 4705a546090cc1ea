using System;
using System.Collections.Generic;
using System.Linq;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class EntryWithLabelOptionHEX
    {
        /// <summary>
        /// Reads RangeText ("0-255", or several ranges separated by commas) into RangeTypes. An
        /// empty RangeText leaves no range, so every number is accepted.
        /// </summary>
        void ParseRangeText()
        {
            RangeTypes = string.IsNullOrEmpty(RangeText)
                ? null
                : RangeText.Split(',').Select(s => RangeType.Parse(s.Trim())).Where(r => r != null).ToList();
        }

        /// <summary>
        /// Shows the accepted range as the entry's hint, in the base that is active.
        /// </summary>
        void UpdateRangeText()
        {
            if (RangeTypes == null || RangeTypes.Count == 0) return;
            Placeholder = string.Join(", ", RangeTypes.Select(r => IsToogledHex ? $"{r.Min:X}-{r.Max:X}" : $"{r.Min}-{r.Max}"));
        }

        /// <summary>
        /// Takes the typed text in the active base into DecValue. Returns false, leaving DecValue
        /// as it was, for text that is not a number in that base or lies outside every range.
        /// </summary>
        bool UpdateDecValueFromDisplayText()
        {
            var text = DisplayText ?? string.Empty;
            if (text.Length == 0)
            {
                DecValue = text;
                return true;
            }

            string decString = text;
            if (IsToogledHex)
            {
                if (!OnlyHexInString(text)) return false;
                try
                {
                    decString = ConvertToDecStringFrom(text);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            long value;
            if (!long.TryParse(decString, out value)) return false;
            if (RangeTypes != null && RangeTypes.Count > 0 && !RangeTypes.Any(r => r.InRange(value))) return false;

            DecValue = decString;
            return true;
        }
    }
}
