/*
 * Keeps one shared AuthHeaderBuilder, created on first read unless one was set, and builds a User
 * from a sync-all JSON payload by nesting its account and login-key sections into the user section
 * before parsing.
 */
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Utils;
using Cyteno.Core.Services;
using com.cyrodor.Access.Models;
using Resources;

namespace App.Auth
{
    public static class ContextManager
    {
        private static AuthHeaderBuilder current;

        public static AuthHeaderBuilder Instance
        {
            get
            {
                current = current ?? new AuthHeaderBuilder();
                return current;
            }
        }

        public static void SetResourceContext(AuthHeaderBuilder context)
        {
            // Passing null makes the next Instance read create a fresh builder.
            current = context;
        }

        public static User UserFromSyncAllData(JSONObject jsonData)
        {
            var accountJSON = jsonData.GetJSONObject(StringTable.T(), null);
            var loginKeysJSON = jsonData.GetJSONArray(StringTable.t(), null);
            var userJSON = jsonData.GetJSONObject(StringTable.U(), null);
            if (userJSON != null)
            {
                // Each section is stored under the same key it had at top level, so User.Parse
                // sees it within the user object; absent sections are skipped.
                if (accountJSON != null)
                {
                    userJSON.Put(StringTable.T(), accountJSON);
                }
                if (loginKeysJSON != null)
                {
                    userJSON.Put(StringTable.t(), loginKeysJSON);
                }
                User user = new User();
                user.Parse(userJSON);
                return user;
            }
            // No user section gives null, even when account or login keys exist.
            return null;
        }
    }
}
