using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace com.cyrodor.Access.UI.Utils
{
    /// <summary>
    /// Items added here raise collection change notifications, so a bound grouped list updates when
    /// the group's contents change after construction.
    /// </summary>
    public class Grouping<K, T> : ObservableCollection<T> 
    { 
        /// <summary>
        /// key to store 
        /// </summary>
        public K Key { get; private set; }
        /// <summary>
        /// Long name to show inside group section
        /// </summary>
        public string LongName { get; set; }
        /// <summary>
        /// short name to show inside group section
        /// </summary>
        public string ShortName { get; set; }



        public Grouping(K key, IEnumerable<T> items)

        {

            Key = key;

            // A null items set leaves the group empty instead of failing.
            if (items != null)

                foreach (var item in items)
                    Add(item);

        }

    }

}
