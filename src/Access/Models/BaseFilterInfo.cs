/*
 * Filter entry owned by a user: GetParentID returns the owner, and the local-store ID is created
 * on first use.
 */
using System;
using Newtonsoft.Json;
using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.Models
{
    public class BaseFilterInfo : BaseIdentity, IFilterInfo
    {
        public long UserID { get; set; }
        public bool IsDefault { get; set; }
        public string Name { get; set; }
        public DateTime CreatedDate { get; set; } = DateTime.Now;
        public DateTime ModifiedDate { get; set; } = DateTime.Now;

        public long GetParentID()
        {
            return UserID;
        }

        /// <summary>
        /// An ID of -1 means unassigned: the first call uses the first 8 bytes of a new Guid,
        /// possibly negative, and later calls only set ModifiedDate to now.
        /// </summary>
        public override long LocalStoreId()
        {
            if(ID == -1)
            {
                var id = Guid.NewGuid();
                ID = BitConverter.ToInt64(id.ToByteArray(), 0);
            }
            else
            {
                ModifiedDate = DateTime.Now;
            }

            return ID;
        }

        /// <summary>
        /// Goes through LocalStoreId, so reading it has the same side effects.
        /// </summary>
        public override string CacheId() => LocalStoreId().ToString();
    }
}
