/*
 * Holds helpers for Xamarin.Forms styles, default-value checks, navigation lookup and colour text.
 * Extend makes an empty style based on the given one, Set adds or replaces a setter matched by
 * property name, and Remove drops such a setter. Combine uses Extend and Set to layer one style's
 * setters over another's, and it changes neither input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Draritia.Core.UI.Utils
{
    public static class Extensions
    {
        public static Style Combine(this Style s, Style styleAppend)
        {
            if (styleAppend == null)
            {
                throw new ArgumentNullException(nameof(styleAppend));
            }

            // Only styles for the same target type can merge; any other pair throws an
            // ArgumentException.
            if (s.TargetType.Equals(styleAppend.TargetType))
            {
                var result = s.Extend();
                var max = styleAppend.Setters.Count;
                // Setters go onto the new style in order, so when styleAppend has duplicate
                // properties the last value wins, while s keeps its own setters and supplies the
                // rest through BasedOn.
                for (int i = 0; i < max; i++)
                {
                    var setter = styleAppend.Setters[i];
                    Set(result, setter.Property, setter.Value);
                }

                return result;
            }
            else
            {
                throw new ArgumentException("Not equals TargetType, cannot combine two Style.");
            }
        }

        public static Style Extend(this Style s)
        {
            var result = new Style(s.TargetType);
            result.BasedOn = s;

            return result;
        }

		public static bool IsDefault(this Font font)
		{
			return font == Font.Default;
		}

		public static bool IsDefault(this Color color) 
		{
			return color == Color.Default;
		}

        /// <summary>
        /// True only when all four sides are zero.
        /// </summary>
        public static bool IsDefault(this Thickness value)
        {
            return value.Left == 0 && value.Top == 0 && value.Right == 0 && value.Bottom == 0;
        }

        public static Page GetPage(this INavigation navigation, int index, bool reverse = false)
        {
            var ns = navigation?.NavigationStack;
            // A negative index, a null navigation or stack, or an empty stack all give null.
            if (index < 0 || ns == null || ns.Count <= 0)
            {
                return null;
            }
            else
            {
                if (reverse)
                {
                    // Reverse counts from the top of the stack: with 3 pages, index 0 gives the
                    // last page, and index 3 gives ri -1 and so null.
                    var ri = ns.Count - 1 - index;
                    if (ri >= 0)
                    {
                        return ns.ElementAt(ri);
                    }
                }
                else if (index < ns.Count)
                {
                    return ns.ElementAt(index);
                }
            }

            return null;
        }

        public static bool Is(this BindableProperty bp, string propertyName)
        {
            return string.Equals(bp.PropertyName, propertyName);
        }

        public static Style Remove(this Style s, BindableProperty bp)
        {
            var value = s.Setters.FirstOrDefault(p => string.Equals(p.Property.PropertyName, bp.PropertyName));

            if (value != null)
            {
                s.Setters.Remove(value);
            }

            return s;
        }

        public static Style Set<T>(this Style s, BindableProperty bp, T value)
        {
            // Matches by property name, so an existing setter for any property with that name is
            // reused and its value overwritten.
            var val = s.Setters.FirstOrDefault(p => string.Equals(p.Property.PropertyName, bp.PropertyName));

            if (val == null)
            {
                val = new Setter
                {
                    Property = bp
                };
                s.Setters.Add(val);
            }

            val.Value = value;

            return s;
        }

		public static string ToHex(this Color c)
		{
			// Alpha is dropped, and each channel is scaled to 0-255 and written as two hex digits;
			// for example, R 1, G 0.5, B 0 gives 255, 128 and 0, because Math.Round rounds 127.5
			// to the even 128, so the result is #FF8000.
			return "#" + ((int)Math.Round(c.R * 255)).ToString("X2") + ((int)Math.Round(c.G * 255)).ToString("X2") + ((int)Math.Round(c.B * 255)).ToString("X2");
		}
    }
}
