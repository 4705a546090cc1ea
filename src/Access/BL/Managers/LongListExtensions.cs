using System.Collections.Generic;

namespace com.cyrodor.Access.BL.Managers
{
    public static class LongListExtensions
    {
        /// <summary>
        /// The index of value in the list, -1 when it is absent (or the list is null).
        /// </summary>
        public static int FindLongList(this IList<long> list, long value)
        {
            return list == null ? -1 : list.IndexOf(value);
        }
    }
}
