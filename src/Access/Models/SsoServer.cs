using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The SSO server an SsoServerInfo names (its "serverInfo"): title, provider and the SAML
    /// request page and link domains.
    /// </summary>
    public class SsoServer : Base
    {
        public string title { get; set; }
        public string provider { get; set; }
        public string samlRequestPageURL { get; set; }
        public string samlDynamicLinkDomain { get; set; }
        public string samlTargetDomain { get; set; }

        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> mapping = base.fieldMap();
            mapping[nameof(title)] = nameof(title);
            mapping[nameof(provider)] = nameof(provider);
            mapping[nameof(samlRequestPageURL)] = nameof(samlRequestPageURL);
            mapping[nameof(samlDynamicLinkDomain)] = nameof(samlDynamicLinkDomain);
            mapping[nameof(samlTargetDomain)] = nameof(samlTargetDomain);
            return mapping;
        }
    }
}
