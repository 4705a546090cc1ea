/*
 * An observable collection that carries a group name, fixed at construction.
 */
using System.Collections.ObjectModel;

namespace com.cyrodor.Access.ViewModels
{
    public class NamingCollection<T> : ObservableCollection<T>
    {
        public string GroupName { get; }

        public NamingCollection(string groupName) => GroupName = groupName;
    }
}
