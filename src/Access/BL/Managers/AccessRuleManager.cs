/*
 * Manager for access rules, with no members beyond its base manager.
 */
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers
{
    public class AccessRuleManager : GenericManager<AccessRule>
    {
    }
}
