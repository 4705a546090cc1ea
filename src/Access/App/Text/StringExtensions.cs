using System.Collections.Generic;

namespace App.Text {
    /// <summary>
    /// Plain string and list operations behind StringHelper. Slice takes the characters from start
    /// up to, not including, end; Skip drops the first count characters.
    /// </summary>
    public static class StringExtensions {

        public static string Slice(string text, int start, int end) {
            return text.Substring(start, end - start);
        }

        public static string Skip(string text, int count) {
            return text.Substring(count);
        }

        public static int IndexOf(string text, string find) {
            return text.IndexOf(find);
        }

        public static int IndexOfFrom(string text, string find, int from) {
            return text.IndexOf(find, from);
        }

        public static bool IsEqual(string a, string b) {
            return string.Equals(a, b);
        }

        public static int GetLength(string text) {
            return text.Length;
        }

        public static void AddItem(List<string> list, string item) {
            list.Add(item);
        }
    }
}
