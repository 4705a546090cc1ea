/*
 * Wraps a list together with a capacity figure read from it once, at construction.
 */
using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class LazyList<T>
    {
        public IList<T> Datas { get; set; }
        public int Capacity { get; set; }

        public LazyList(IList<T> datas)
        {
            Datas = datas;
            // Only a List<T> reports capacity: new List<int>(10) holding 2 items gives 10; arrays,
            // other IList types and null give 0.
            Capacity = (Datas as List<T>)?.Capacity ?? 0;
        }
    }
}
