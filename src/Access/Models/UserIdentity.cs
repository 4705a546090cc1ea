/*
 * Model owned by a user: UserID is added under the USER_KEY server key on top of the inherited
 * DataMember properties, and GetParentID returns it.
 */
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class UserIdentity: BaseIdentity, HasParent
    {
        public long UserID { get; set; }

        protected UserIdentity() : base()
        {
        }

        public const string USER_KEY_API = "USER_KEY";
        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[USER_KEY_API] = nameof(UserID);
            return map;
        }

        public long GetParentID()
        {
            return UserID;
        }
    }
}
