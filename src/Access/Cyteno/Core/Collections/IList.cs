using System;
using System.Collections.Generic;

namespace Cyteno.Core.Collections
{
	/// <summary>
	/// The members of the framework list that List&lt;T&gt; offers through an interface.
	/// </summary>
	public interface IList<T> : System.Collections.Generic.IList<T>
	{
		void AddRange(IEnumerable<T> collection);
		int BinarySearch(int index, int count, T item, IComparer<T> comparer);
		int BinarySearch(T item, IComparer<T> comparer);
		int BinarySearch(T item);
		void CopyTo(int index, T[] array, int arrayIndex, int count);
		void CopyTo(T[] array);
		bool Exists(Predicate<T> match);
		T Find(Predicate<T> match);
		int FindIndex(Predicate<T> match);
		int FindIndex(int startIndex, Predicate<T> match);
		int FindIndex(int startIndex, int count, Predicate<T> match);
		T FindLast(Predicate<T> match);
		int FindLastIndex(Predicate<T> match);
		int FindLastIndex(int startIndex, Predicate<T> match);
		int FindLastIndex(int startIndex, int count, Predicate<T> match);
		int IndexOf(T item, int index, int count);
		int IndexOf(T item, int index);
		void InsertRange(int index, IEnumerable<T> collection);
		int LastIndexOf(T item, int index, int count);
		int LastIndexOf(T item, int index);
		int LastIndexOf(T item);
		int RemoveAll(Predicate<T> match);
		void RemoveRange(int index, int count);
		void Reverse(int index, int count);
		void Reverse();
		void Sort(int index, int count, IComparer<T> comparer);
		void Sort(Comparison<T> comparison);
		void Sort(IComparer<T> comparer);
		void Sort();
		T[] ToArray();
		void TrimExcess();
		bool TrueForAll(Predicate<T> match);
	}
}
