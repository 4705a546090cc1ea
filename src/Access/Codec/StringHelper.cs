/*
 * Static string utilities for replacing, splitting, padding, counting and extracting text. Many of
 * them first map null or StringTable.GetString0 inputs to fixed results, then work by index
 * searches. Several build on each other: RemoveAll calls ReplaceFrom, RemoveFirst and
 * ReplaceChunks call ReplaceFirst, SplitByString loops over NthSegment and RemoveFirst, and
 * CountOccurrences uses IsBlank and StartsWithAny. Slicing goes through StringExtensions.Slice and
 * Skip, and the intermediate, separator and padding strings come from StringTable.
 */
using System.Collections.Generic;
using System.Text;
using App.Text;

namespace Codec {
    public class StringHelper {

        /// <summary>
        /// Replaces every non-overlapping occurrence of find at or after from, and keeps the text
        /// before from as it is. For example, text "a-b-c", find "-", replacement "+" and from 2
        /// copy "a-", match at 3, append "b+", move from to 4, and append the tail "c", giving
        /// "a-b+c".
        /// </summary>
        public static string ReplaceFrom(string text, string find, string replacement, int from) {
            if (text == null || text.Equals(StringTable.GetString0()))
                return StringTable.GetString0();
            if (find == null || find.Equals(StringTable.GetString0()))
                return text;
            if (replacement == null)
                replacement = StringTable.GetString0();

            // This presence check searches from index 0 and ignores from.
            int n = text.IndexOf(find);
            if (n == -1)
                return text;

            // When the replacement contains find, the work is split into two passes: find is first
            // replaced by the StringTable.GetString30 value, then that value is replaced by the
            // replacement.
            if (replacement.IndexOf(find) != -1) {
                text = ReplaceFrom(ReplaceFrom(text, find, StringTable.GetString30(), from), StringTable.GetString30(), replacement, from);
                return text;
            }

            if (from < 0)
                from = 0;
            StringBuilder s = new StringBuilder();
            if (from != 0) {
                s.Append(StringExtensions.Slice(text, 0, from));
            }
            int length = find.Length;
            // Matches are searched in the original text, and replacements go only into the
            // builder, so inserted text is never scanned again.
            while ((n = text.IndexOf(find, from)) != -1) {
                s.Append(StringExtensions.Slice(text, from, n) + replacement);
                from = n + length;
            }
            return s.ToString() + StringExtensions.Skip(text, from);
        }

        public static string RemoveAll(string text, string find) {
            return ReplaceFrom(text, find, StringTable.GetString0(), 0);
        }

        /// <summary>
        /// Prepends the whole padString until the length reaches padToLength, so the result can
        /// overshoot: "7", 4, "00" gives "00007".
        /// </summary>
        public static string PadLeft(string str, int padToLength, string padString) {
            while (str.Length < padToLength) {
                str = padString + str;
            }
            return str;
        }

        /// <summary>
        /// A null str is compared as the StringTable.GetString0 value, and null suffixes are
        /// skipped.
        /// </summary>
        public static bool EndsWithAny(string str, params string[] txt) {
            if (str == null)
                str = StringTable.GetString0();
            for (int n = 0; n < txt.Length; n++) {
                if (txt[n] != null && str.EndsWith(txt[n]))
                    return true;
            }

            return false;
        }

        public static bool StartsWithAny(string str, params string[] text) {
            if (str == null)
                return false;

            bool found = false;
            for (int n = 0; n < text.Length; n++) {
                if (str.StartsWith(text[n])) {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// The shorter overloads default searchFrom to 0 and ignoreCase to true.
        /// </summary>
        public static string Between(string text, string open, string close) {
            return Between(text, open, close, 0, true);
        }

        public static string Between(string text, string open, string close, bool ignoreCase) {
            return Between(text, open, close, 0, ignoreCase);
        }

        public static string Between(string text, string open, string close, int searchFrom) {
            return Between(text, open, close, searchFrom, true);
        }

        /// <summary>
        /// Returns the text after the first open and before its matching close, with nested pairs
        /// taken into account. Searches run on the uppercased copies, but the slice is cut from the
        /// original, so the result keeps its case. A null text gives the StringTable.GetString0
        /// value, while an open that is not found gives null.
        /// </summary>
        public static string Between(string text, string open, string close, int searchFrom, bool ignoreCase) {

            if (text == null)
                return StringTable.GetString0();

            string obj = text;
            // The uppercasing happens when ignoreCase is true.
            if (ignoreCase) {
                text = text.ToUpper();
                open = open.ToUpper();
                close = close.ToUpper();
            }

            int n = text.IndexOf(open, searchFrom);

            if (n == -1)
                return null;
            else
                n += open.Length;

            // If there is no close, the slice runs to the end of the text.
            int i = text.IndexOf(close, n);
            if (i == -1)
                i = text.Length;

            string[] suffixes = new string[] { StringTable.GetString31(), StringTable.GetString32(), StringTable.GetString33(), StringTable.GetString34() };
            // If open ends with one of these four strings, only its last character is used for the
            // nesting scan below.
            if (EndsWithAny(open, suffixes))
                open = StringExtensions.Skip(open, open.Length - 1);

            int p = n;

            // Each further open found before the current close pushes the close to the next close.
            // For example, in "(a(b)c)" with "(" and ")", n is 1 and i is 4. An open at 2 moves i
            // to 6, so the result is "a(b)c".
            while (true) {
                int next = text.IndexOf(open, p);

                p = next;
                if (next != -1 && p < i) {
                    i = text.IndexOf(close, i + close.Length);
                    p += open.Length;
                    continue;
                }
                break;
            }

            return StringExtensions.Slice(obj, n, i);

        }

        public static string RemoveFirst(string str, string find) {
            return ReplaceFirst(str, find, StringTable.GetString0(), 0);
        }

        /// <summary>
        /// A null data gives null, and data without the separator gives a one-item list. Otherwise
        /// each pass takes the first segment, removes it and then the first separator, until data
        /// equals the StringTable.GetString0 value. For example, "a,b,c" yields "a", "b", "c".
        /// </summary>
        public static List<string> SplitByString(string data, string separator) {

            if (data == null)
                return null;

            List<string> strs = new List<string>(16);
            if (StringExtensions.IndexOf(data, separator) == -1) {
                StringExtensions.AddItem(strs, data);
                return strs;
            }

            while (!StringExtensions.IsEqual(data, StringTable.GetString0())) {
                string strPart = NthSegment(data, 0, separator);
                StringExtensions.AddItem(strs, strPart);
                data = RemoveFirst(RemoveFirst(data, strPart), separator);
            }

            return strs;
        }

        /// <summary>
        /// Returns the segment after the exactIndex-th separator, up to the next separator. It
        /// gives null for a negative index, a null source, or too few separators.
        /// </summary>
        public static string NthSegment(string source, int exactIndex, string separator) {
            if (exactIndex < 0 || source == null)
                return null;
            if (exactIndex == 0 && source.IndexOf(separator) == -1)
                return source;

            string obj = null;

            // Starting at minus the separator length makes the first search begin at index 0. For
            // example, "x;y;z" with index 1 finds ";" at 1, skips to "y;z" and cuts it to "y".
            int startIndex = -separator.Length;

            int n;

            for (n = 0; n < exactIndex; n++) {
                if ((startIndex = source.IndexOf(separator, startIndex + separator.Length)) == -1)
                    return null;
            }

            obj = StringExtensions.Skip(source, startIndex + separator.Length);

            if ((startIndex = obj.IndexOf(separator)) != -1)
                obj = StringExtensions.Slice(obj, 0, startIndex);

            return obj;
        }

        public static bool IsBlank(string str) {
            return (str == null || str.Trim().Equals(StringTable.GetString0()));
        }

        public static string Join(List<string> list) {
            return JoinWith(list, StringTable.GetString35());
        }

        /// <summary>
        /// The separator is appended after every item, the last one included, so ["a","b"] with ","
        /// gives "a,b,".
        /// </summary>
        public static string JoinWith(List<string> list, string separator) {
            var builder = new StringBuilder();
            int n = list.Count, i = 0;

            for (; i < n; i++) {
                var item = list[i];
                builder.Append(item + separator);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Counts non-overlapping matches by walking forward one character, or a whole match length
        /// after a hit, so "aaaa" with "aa" gives 2. The walk stops as soon as the remaining text
        /// is blank.
        /// </summary>
        public static int CountOccurrences(string source, string matchStr) {
            int n = 0;
            while (!IsBlank(source)) {

                if (StartsWithAny(source, matchStr)) {
                    n++;
                    source = StringExtensions.Skip(source, StringExtensions.GetLength(matchStr));
                } else {
                    source = StringExtensions.Skip(source, 1);
                }
            }
            return n;
        }


        /// <summary>
        /// Cuts replacements into pieces as long as find. Each piece replaces the first remaining
        /// occurrence of find from the start: "?? ??", "??", "ab12" gives "ab 12". The loop ends
        /// once the rest of replacements is blank.
        /// </summary>
        public static string ReplaceChunks(string text, string find, string replacements) {
            int chunkLength = StringExtensions.GetLength(find);
            while (!IsBlank(replacements)) {
                text = ReplaceFirst(text, find, StringExtensions.Slice(replacements, 0, chunkLength));
                replacements = StringExtensions.Skip(replacements, chunkLength);
            }
            return text;
        }

        public static string ReplaceFirst(string text, string find, string replacement) {
            return ReplaceFirst(text, find, replacement, 0);
        }
        /// <summary>
        /// Has the same null guards as ReplaceFrom, but replaces only the first match at or after
        /// searchFrom: "a.b.c", ".", "-" gives "a-b.c".
        /// </summary>
        public static string ReplaceFirst(string text, string find, string replacement, int searchFrom) {

            if (text == null || StringExtensions.IsEqual(text, StringTable.GetString0()))
                return StringTable.GetString0();
            if (find == null || StringExtensions.IsEqual(find, StringTable.GetString0()))
                return text;
            if (replacement == null)
                replacement = StringTable.GetString0();

            int n;
            n = StringExtensions.IndexOfFrom(text, find, searchFrom);
            if (n != -1) {
                text = StringExtensions.Slice(text, 0, n) + replacement + StringExtensions.Skip(text, n + (StringExtensions.GetLength(find)));
            }

            return text;
        }
        public static bool ContainsAny(string source, params string[] value) {
            return ContainsAnyOf(source, value);
        }

        /// <summary>
        /// A value counts only if it equals the whole source, not if it is a substring of it. A
        /// null source is compared as the StringTable.GetString0 value.
        /// </summary>
        public static bool ContainsAnyOf(string source, params string[] value) {

            if (source == null) {
                source = StringTable.GetString0();
            }

            for (int n = 0; n < value.Length; n++) {
                if (value[n] != null) {
                    if (StringExtensions.IsEqual(source, value[n]))
                        return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Throws for a separator longer than one character, and an empty sepChar fails on
        /// sepChar[0]. Empty entries are kept, so "a,,b" gives "a", "", "b".
        /// </summary>
        public static List<string> SplitByChar(string data, string sepChar) {

            if (sepChar.Length > 1)
                throw new System.Exception(StringTable.GetString36());

            List<string> strs = new List<string>();
            string[] parts = data.Split(sepChar[0]);

            for (int n = 0; n < parts.Length; n++) {
                strs.Add(parts[n]);
            }
            return strs;
        }
        public static int SafeLength(string s) {
            if (s != null)
                return StringExtensions.GetLength(s);
            return 0;
        }

        public static int SafeIndexOf(string s, string t) {
            if (s == null)
                return -1;

            return StringExtensions.IndexOf(s, t);
        }
        /// <summary>
        /// Appends the whole padString until the length reaches padToLength, so the result can
        /// exceed it.
        /// </summary>
        public static string PadRight(string str, int padToLength, string padString) {
            while (StringExtensions.GetLength(str) < padToLength) {
                str += padString;
            }
            return str;
        }

        /// <summary>
        /// A string shorter than mustHave is left-padded with the StringTable.GetString37 value and
        /// then cut to its last mustHave characters. A string that is already at least that long is
        /// returned as it is, not truncated.
        /// </summary>
        public static string TakeRight(string str, int mustHave) {
            if (str == null)
                str = StringTable.GetString0();

            if (StringExtensions.GetLength(str) < mustHave) {
                while (StringExtensions.GetLength(str) < mustHave) {
                    str = StringTable.GetString37() + str;
                }

                str = StringExtensions.Skip(str, StringExtensions.GetLength(str) - mustHave);
            }

            return str;
        }
    }
}
