using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// No check update, create or toString. Only Parse
    /// </summary>
    public class AppleWalletInformation : BaseIdentity
    {
        /// <summary>
        /// The misspelled ACESS in the key must stay as it is to match the server.
        /// </summary>
        public const string USER_ID_LINKED_APPLE_ACESS_API = "USER_ID_LINKED_APPLE_ACESS";
        public const string REASON_API = "REASON";

        public string AppleAccessUserIdLinked { get; set; } = string.Empty;

        /// <summary>
        /// the reason should not be null. if output is invalid, just show reason on screen directly.
        /// </summary>
        public ReasonInfo ReasonInfo { get; set; }
        public AppleWalletInformation() { }

        /// <summary>
        /// Only the linked user id and the reason are mapped. This entity is parsed from the server
        /// and never sent back.
        /// </summary>
        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> mapping = base.fieldMap();
            mapping[USER_ID_LINKED_APPLE_ACESS_API] = nameof(AppleAccessUserIdLinked);
            mapping[REASON_API] = nameof(ReasonInfo);
            return mapping;
        }
    }
    
}
