using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cyteno.Core.Collections
{
    public static class ListExtension
    {
        /// <summary>
        /// Null input gives null instead of throwing. Otherwise the result is a new Cyteno list,
        /// and Count() may enumerate the source a second time.
        /// </summary>
        public static IList<T> ToList<T>(this IEnumerable<T> collection)
        {
            if (collection == null) return null;

            if (collection.Count() == 0)
                return new List<T>();

            return new List<T>(collection);
        }
    }
}
