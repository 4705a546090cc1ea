/*
 * Filter criteria for people by name, roles, statuses and tags. ToString shows the inherited Name.
 */
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class FilterPersonInfo : BaseFilterInfo
    {
        public string UserName { get; set; }

        public IList<UserRole> Roles { get; set; }

        public IList<UserStatus> Status { get; set; }

        public IList<string> Tags { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
