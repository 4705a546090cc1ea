/*
 * Extends the framework generic list so it also satisfies an IList<T> contract whose members
 * mirror List<T>'s own API. Each explicit IList<T> member forwards to the inherited
 * implementation, so calling through the interface or through the class gives the same result. The
 * two public AddRange overloads add tolerance for null and empty input on top of the base
 * behavior.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cyteno.Core.Collections
{
	public class List<T> : System.Collections.Generic.List<T>, IList<T>
	{
		public List() { }

		public List(IEnumerable<T> collection) : base(collection) 
		{
		}

		public List(int capacity) : base(capacity) 
		{
		}

		/// <summary>
		/// A null or empty array is a no-op rather than an error; otherwise items are appended one
		/// by one in index order, so {a, b, c} ends the list with a, b, c. An array argument binds
		/// to this overload ahead of the inherited IEnumerable&lt;T&gt; one.
		/// </summary>
		public void AddRange(T[] items)
		{
			if (items != null && items.Length > 0)
			{
				for (int i = 0, l = items.Length; i < l; i++)
				{
					Add(items[i]);
				}
			}
		}

		/// <summary>
		/// Null and empty are handled as in the array overload. Count is read once before the loop,
		/// so list.AddRange(list) on a two-item list ends with four items instead of looping
		/// forever.
		/// </summary>
		public void AddRange(IList<T> items)
		{
			if (items != null && items.Count > 0)
			{
				for (int i = 0, l = items.Count; i < l; i++)
				{
					Add(items[i]);
				}
			}
		}

		/// <summary>
		/// Through the interface, AddRange goes to the base method, which throws
		/// ArgumentNullException on null instead of ignoring it.
		/// </summary>
		void IList<T>.AddRange(IEnumerable<T> collection) 
		{
			base.AddRange(collection);
		}

		int IList<T>.BinarySearch(int index, int count, T item, IComparer<T> comparer)
		{
			return base.BinarySearch(index, count, item, comparer);
		}

		int IList<T>.BinarySearch(T item, IComparer<T> comparer)
		{
			return base.BinarySearch(item, comparer);
		}

		int IList<T>.BinarySearch(T item)
		{
			return base.BinarySearch(item);
		}

		void IList<T>.CopyTo(int index, T[] array, int arrayIndex, int count)
		{
			base.CopyTo(index, array, arrayIndex, count);
		}

		void IList<T>.CopyTo(T[] array)
		{
			base.CopyTo(array);
		}

		bool IList<T>.Exists(Predicate<T> match)
		{
			return base.Exists(match);
		}

		T IList<T>.Find(Predicate<T> match)
		{
			return base.Find(match);
		}

		int IList<T>.FindIndex(Predicate<T> match)
		{
			return base.FindIndex(match);
		}

		int IList<T>.FindIndex(int startIndex, Predicate<T> match)
		{
			return base.FindIndex(startIndex, match);
		}

		int IList<T>.FindIndex(int startIndex, int count, Predicate<T> match)
		{
			return base.FindIndex(startIndex, count, match);
		}

		T IList<T>.FindLast(Predicate<T> match)
		{
			return base.FindLast(match);
		}

		int IList<T>.FindLastIndex(Predicate<T> match)
		{
			return base.FindLastIndex(match);
		}

		int IList<T>.FindLastIndex(int startIndex, Predicate<T> match)
		{
			return base.FindLastIndex(startIndex, match);
		}

		int IList<T>.FindLastIndex(int startIndex, int count, Predicate<T> match)
		{
			return base.FindLastIndex(startIndex, count, match);
		}

		int IList<T>.IndexOf(T item, int index, int count)
		{
			return base.IndexOf(item, index, count);
		}

		int IList<T>.IndexOf(T item, int index)
		{
			return base.IndexOf(item, index);
		}

		void IList<T>.InsertRange(int index, IEnumerable<T> collection)
		{
			base.InsertRange(index, collection);
		}

		int IList<T>.LastIndexOf(T item, int index, int count)
		{
			return base.LastIndexOf(item, index, count);
		}

		int IList<T>.LastIndexOf(T item, int index)
		{
			return base.LastIndexOf(item, index);
		}

		int IList<T>.LastIndexOf(T item)
		{
			return base.LastIndexOf(item);
		}

		int IList<T>.RemoveAll(Predicate<T> match)
		{
			return base.RemoveAll(match);
		}

		void IList<T>.RemoveRange(int index, int count)
		{
			// this.RemoveRange binds to the inherited public method, because explicit interface
			// members are not found by plain name lookup. The same holds for Reverse, Sort,
			// ToArray and TrimExcess below, so none of them call themselves.
			this.RemoveRange(index, count);
		}

		void IList<T>.Reverse(int index, int count)
		{
			this.Reverse(index, count);
		}

		void IList<T>.Reverse()
		{
			this.Reverse();
		}

		void IList<T>.Sort(int index, int count, IComparer<T> comparer)
		{
			base.Sort(index, count, comparer);
		}

		void IList<T>.Sort(Comparison<T> comparison)
		{
			base.Sort(comparison);
		}

		void IList<T>.Sort(IComparer<T> comparer)
		{
			base.Sort(comparer);
		}

		void IList<T>.Sort()
		{
			this.Sort();
		}

		T[] IList<T>.ToArray()
		{
			return this.ToArray();
		}

		void IList<T>.TrimExcess()
		{
			this.TrimExcess();
		}

		bool IList<T>.TrueForAll(Predicate<T> match)
		{
			return base.TrueForAll(match);
		}
	}
}
