/*
 * Static wrappers: IsNotEmpty negates StringExtension.IsNullOrEmpty, and ReplaceText forwards to
 * string.Replace, so a null str throws.
 */
using System;
using Cyteno.Core.Extensions;

namespace Codec {
    public class StringChecks {

        public static bool IsNotEmpty(string source) {

            return !StringExtension.IsNullOrEmpty(source);

        }


        public static string ReplaceText(string str, string oldValue, string newValue) {
            return str.Replace(oldValue, newValue);
        }



    }
}
