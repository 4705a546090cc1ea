using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace Cyteno.Core.Extensions
{
    /// <summary>
    /// Sorted, unchangeable copies of a collection.
    /// </summary>
    public static class ImmutableExtension
    {
        /// <summary>
        /// The items ordered by the key, as an immutable list (the source is left as it is).
        /// </summary>
        public static ImmutableList<T> SortAsImmutable<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            return source.OrderBy(keySelector).ToImmutableList();
        }
    }
}
