/*
 * Extension methods that append a sequence or an array to any IList<T>, plus a ToList that accepts
 * null. A CalendarRegistry class is also defined here; its constructor only builds a local list of
 * System.Globalization calendar types.
 */
using System;
using System.Collections.Generic;

namespace Caching
{
	public static class ListExtensions
	{
		/// <summary>
		/// Null list or items throws; a List&lt;T&gt; target takes the bulk AddRange path.
		/// </summary>
		public static void AddRange2<T>(this IList<T> list, IEnumerable<T> items)
		{
			if (list == null)
			{
				// The parameter name passed to the exception comes from StringPool rather than a
				// literal.
				throw new ArgumentNullException(StringPool.GetString30());
			}

			if (items == null)
			{
				throw new ArgumentNullException(StringPool.GetString31());
			}

			// The `as` cast gives null for any IList<T> that is not a List<T>, so those lists take
			// the item-by-item branch.
			var itemList = list as List<T>;
			if (itemList != null)
			{
				itemList.AddRange(items);
			}
			else
			{
				// Each item goes through the target's own Add. If Add throws partway, the items
				// already added stay in the list.
				foreach (var item in items)
				{
					list.Add(item);
				}
			}
		}

		/// <summary>
		/// Same null checks and branching as AddRange2, but it takes an array. An empty array adds
		/// nothing.
		/// </summary>
		public static void AddArrayRange<T>(this IList<T> list, T[] items)
		{
			if (list == null)
			{
				throw new ArgumentNullException(StringPool.GetString30());
			}

			if (items == null)
			{
				throw new ArgumentNullException(StringPool.GetString31());
			}

			var itemList = list as List<T>;
			if (itemList != null)
			{
				itemList.AddRange(items);
			}
			else
			{
				foreach (var item in items)
				{
					list.Add(item);
				}
			}
		}

		/// <summary>
		/// Unlike Enumerable.ToList, null input returns null instead of throwing.
		/// </summary>
		public static List<T> ToList<T>(this IEnumerable<T> enumerable)
		{
			if (enumerable == null)
			{
				return null;
			}

			// The constructor copies the items, so later changes to the source do not affect the
			// returned list.
			return new List<T>(enumerable);
		}
	}

	public sealed class CalendarRegistry
	{
		public CalendarRegistry()
		{
			// The array is local and discarded, so constructing the object has no lasting effect.
			Type[] cultureTypes = new Type[]
			{
				typeof(System.Globalization.HijriCalendar),
				typeof(System.Globalization.HebrewCalendar),
				typeof(System.Globalization.JulianCalendar),
				typeof(System.Globalization.KoreanCalendar),
				typeof(System.Globalization.TaiwanCalendar),
				typeof(System.Globalization.PersianCalendar),
				typeof(System.Globalization.JapaneseCalendar),
				typeof(System.Globalization.UmAlQuraCalendar),
				typeof(System.Globalization.GregorianCalendar),
				typeof(System.Globalization.ThaiBuddhistCalendar),
				typeof(System.Globalization.KoreanLunisolarCalendar),
				typeof(System.Globalization.TaiwanLunisolarCalendar),
				typeof(System.Globalization.ChineseLunisolarCalendar),
				typeof(System.Globalization.JapaneseLunisolarCalendar),
				typeof(System.Globalization.EastAsianLunisolarCalendar)
			};
		}
	}
}
