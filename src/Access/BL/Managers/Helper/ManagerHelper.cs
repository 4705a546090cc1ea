/*
 * Looks up the type mapped to a given type key in a dictionary, and returns null instead of
 * throwing when the key is absent.
 */
using System.Collections.Generic;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers.Helper
{
    public static class ManagerHelper
    {
        private static System.Type GetManager(IDictionary<System.Type, System.Type> managers, System.Type key)
        {
            if (!managers.ContainsKey(key))
            {
                return null;
            }
            else
            {
                return managers[key];
            }
        }
    }
}
