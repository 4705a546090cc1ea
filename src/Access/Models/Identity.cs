using System;
namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// This is the common contract for records that are cached or stored locally and carry an ID
    /// and a modification time.
    /// </summary>
    public interface Identity
    {
        /// <summary>
        /// This value is overwrite as cached identifier if this method is set not null
        /// </summary>
        /// <returns>An string identifier link with local cached file.</returns>
        string CacheId();

        /// <summary>
        /// A store key to define that does the object stored in las db or not.
        /// </summary>
        /// <returns></returns>
        long LocalStoreId();

        /// <summary>
        /// Property get specail constants to mark that object need to be removed or not for DbV2 cache.
        /// </summary>
        bool NeedCleanUpOnDbV2 { get; set; }


        /// <summary>
        /// Identifier of an object
        /// </summary>
        long ID { get; }

        /// <summary>
        /// This is the last modified time. Time is in UTC.
        /// </summary>
        DateTime? LastModifiedTime { get; set; }

        /// <summary>
        /// Save the modified time on API invoke, if <c>true</c> value will be assigned to <c>DateTime.Now</c>
        /// </summary>
        /// <value>If <c>true</c> value will be assigned to <c>DateTime.Now</c>.</value>
        bool NeedSaveModifiedTime { get; set; }
    }
}
