/*
 * Filter criteria for person lists: name text, roles, statuses and tags. ToString shows the
 * inherited Name.
 */
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class FilterInfo : BaseFilterInfo
    {
        public FilterInfo()
        {
        }
        public string UserName { get; set; }

        public IList<UserRole> Roles { get; set; }
        
        public IList<UserStatus> Status { get; set; }

        public IList<string> Tags { get; set; }

        public override string ToString()
        {
            // Name comes from BaseFilterInfo, so lists that bind to this filter show that name.
            return Name;
        }
    }
}
