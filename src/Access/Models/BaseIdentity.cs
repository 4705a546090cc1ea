/*
 * Base for models with a long ID and property-change notification; ID starts at -1, which
 * BaseFilterInfo treats as unassigned.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
    public abstract class BaseIdentity: Base, Identity, INotifyPropertyChanged
    {
        /// <summary>
        /// ID has no DataMember, so the default fieldMap leaves it unmapped, and Equals ignores it
        /// unless a subclass maps it.
        /// </summary>
        public long ID { get; set; } = -1;
        public virtual string CacheId() => ID.ToString();
        [JsonIgnore]
        public bool NeedCleanUpOnDbV2 { get; set; } = false;

        protected BaseIdentity()
        {
        }

        public virtual long LocalStoreId()
        {
            return ID;
        }

        /// <summary>
        /// IgnoreComparision keeps both modified-time properties out of Equals and GetHashCode.
        /// </summary>
        [IgnoreComparision]
        public virtual System.DateTime? LastModifiedTime { get; set; }

        [IgnoreComparision]
        [JsonIgnore]
        public virtual bool NeedSaveModifiedTime { get; set; } = false;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
