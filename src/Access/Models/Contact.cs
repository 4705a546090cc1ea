using System.Collections.Generic;
using System.Collections;

using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// A user with extra contact details mapped from the server JSON.
    /// </summary>
    public class Contact : User
    {
        /// <summary>
        /// Server key for mandatory languages object.
        /// </summary>
        public const string LANGUAGES_API = "LANGUAGES";
        /// <summary>
        /// Server key for mandatory 'other' 1:1 object.
        /// </summary>
        public const string OTHER_API = "OTHER";
        /// <summary>
        /// Server key for mandatory working hours object.
        /// </summary>
        public const string WORKING_HOURS_API = "WORKING_HOURS";

        #region Model object members
        /// <summary>
        /// Languages spoken.
        /// </summary>
        public string Languages { get; set; }

        /// <summary>
        /// Other general info of contact.
        /// </summary>
        public ContactOther Other { get; set; }

        /// <summary>
        /// Working hours if any.
        /// </summary>
        public string WorkingHours { get; set; }

        protected override IDictionary<string, string> fieldMap()
        {
            var fields = base.fieldMap();

            fields[LANGUAGES_API] = nameof(Languages);
            fields[OTHER_API] = nameof(Other);
            fields[WORKING_HOURS_API] = nameof(WorkingHours);

            return fields;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Get desciption of this contact including available communication methods
        /// </summary>
        public string getDescription()
        {
            // Phone first; when both are present they are joined on a new line, and with no phone
            // only Email is returned, which may itself be null.
            string desc = Phone;
            if (desc.IsNullOrEmpty())
            {
                desc = Email;
            }
            else
            {
                desc += "\n" + Email;
            }
            return desc;
        }
        #endregion
    }

    public class ContactOther : Base
    {
        /// <summary>
        /// Server key for general info object.
        /// </summary>
        public const string INFO_API = "INFO";
        /// <summary>
        /// General info.
        /// </summary>
        public string Info { get; set; }
        protected override IDictionary<string, string> fieldMap()
        {
            var fields = base.fieldMap();

            fields[INFO_API] = nameof(Info);

            return fields;
        }
    }
}
