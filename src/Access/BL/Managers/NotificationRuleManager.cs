/*
 * Manager for notification rules, with no members beyond its base manager.
 */
using com.cyrodor.Access.Models;
using Polly;

namespace com.cyrodor.Access.BL.Managers
{
    public class NotificationRuleManager : GenericManager<NotificationRule>
    {
        public NotificationRuleManager() : base() { }
    }
}
