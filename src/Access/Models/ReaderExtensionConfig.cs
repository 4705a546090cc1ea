/*
 * Reads one server entry that pairs an original configuration step with the extra step names added
 * after it. The field map names both keys, and parseCustom builds the ExtensionSteps list from the
 * JSON array.
 */
using Cyteno.Core.JSON;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Maps one original configuration step to the extra steps the server adds after it.
    /// </summary>
    public class ReaderExtensionConfig : Base
    {

        public string OriginalStep { get; set; }

        public IList<string> ExtensionSteps { get; set; }


        #region APIs
        protected string ORIGINAL_STEP_API = "ORIGINAL_STEP";
        protected string EXTENSION_STEPS_API = "EXTENSION_STEPS";
        #endregion

        #region constructors
        public ReaderExtensionConfig() : base()
        {
        }

        public ReaderExtensionConfig(JSONObject json)
        {
            this.Parse(json);
        }
        #endregion

        #region protected methods
        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[ORIGINAL_STEP_API] = "OriginalStep";
            map[EXTENSION_STEPS_API] = "ExtensionSteps";

            return map;
        }

        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            // Steps are kept in server order as plain strings.
            if (serverKey == EXTENSION_STEPS_API)
            {
                // If the array is absent, the null default applies and the loop's jsonArr check
                // stops it at once, so ExtensionSteps is left empty rather than null.
                var jsonArr = jObj.GetJSONArray(serverKey, null);
                ExtensionSteps = new List<string>();
                for (int i = 0; jsonArr != null && i < jsonArr.Length(); i++)
                {
                    ExtensionSteps.Add(jsonArr.Get(i).ToString());
                }
            }

            // The base handling still runs after the list is built, and its result is what this
            // method returns.
            return base.parseCustom(serverKey, jObj);
        }
        #endregion
    }
}
