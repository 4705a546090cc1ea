/*
 * Describes a SAML sign-in server: its support flag, display name, description, logo, request page
 * and dynamic link and target domains, read through fieldMap. Two keys, OAUTH_PROVIDER and
 * SAML_BY_PASS_ACTIVATE_ACCOUNT, are mapped to CUSTOM_FIELD_API and turned into the
 * IsSupportGoogle and IsByPassActive flags in parseCustom. Title and Provider are read-only views
 * derived from those values.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Old version using for support Saml for DP, should only be used opt private Ssp
    /// </summary>
    public class SamlServer : Base
    {
        const string GOOGLE_PROVIDER = "google";
        protected const string SSO_IS_SUPPORT_API = "SSO_IS_SUPPORT";
        protected const string IDP_DESCRIPTION_API = "IDP_DESCRIPTION";
        protected const string IDP_DISPLAY_NAME_API = "IDP_DISPLAY_NAME";
        protected const string IDP_LOGO_API = "IDP_LOGO";
        protected const string OAUTH_PROVIDER_API = "OAUTH_PROVIDER";
        protected const string SAML_BY_PASS_ACTIVATE_ACCOUNT_API = "SAML_BY_PASS_ACTIVATE_ACCOUNT";
        
        public bool IsSupport { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }

        /// <summary>
        /// Private setters, so outside code reads these flags but cannot change them; parseCustom
        /// sets IsSupportGoogle and IsByPassActive.
        /// </summary>
        public bool IsSupportGoogle { get; private set; }
        public bool IsByPassActive { get; private set; }
        public bool IsSupportGenericOauth { get; private set; }

        const string GENERIC_PROVIDER = "generic_oauth";
        /// <summary>
        /// The server key ends in U_R_L rather than URL; the constant must match the key exactly
        /// for RequestPageURL to be filled.
        /// </summary>
        protected const string SAML_REQUEST_PAGE_URL_API = "SAML_REQUEST_PAGE_U_R_L";
        protected const string SAML_DYNAMIC_LINK_DOMAIN_API = "SAML_DYNAMIC_LINK_DOMAIN";
        protected const string SAML_TARGET_DOMAIN_API = "SAML_TARGET_DOMAIN";

        /// <summary>
        /// The server's title: its display name (Name).
        /// </summary>
        public string Title
        {
            get { return Name; }
        }

        /// <summary>
        /// The OAuth provider the flags tell: "google", "generic_oauth", or null for none.
        /// </summary>
        public string Provider
        {
            // With IsSupportGoogle true the answer is google even if IsSupportGenericOauth is also
            // true, since the Google check comes first.
            get { return IsSupportGoogle ? GOOGLE_PROVIDER : (IsSupportGenericOauth ? GENERIC_PROVIDER : null); }
        }

        public string RequestPageURL { get; set; }
        public string DynamicLinkDomain { get; set; }
        public string TargetDomain { get; set; }
        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> mapping = base.fieldMap();            
            mapping[SSO_IS_SUPPORT_API] = nameof(IsSupport);
            mapping[IDP_DESCRIPTION_API] = nameof(Description);
            mapping[IDP_DISPLAY_NAME_API] = nameof(Name);
            mapping[IDP_LOGO_API] = nameof(Logo);
            // These two keys map to CUSTOM_FIELD_API instead of a property name; parseCustom reads
            // them.
            mapping[OAUTH_PROVIDER_API] = CUSTOM_FIELD_API;
            mapping[SAML_BY_PASS_ACTIVATE_ACCOUNT_API] = CUSTOM_FIELD_API;
            mapping[SAML_REQUEST_PAGE_URL_API] = nameof(RequestPageURL);
            mapping[SAML_DYNAMIC_LINK_DOMAIN_API] = nameof(DynamicLinkDomain);
            mapping[SAML_TARGET_DOMAIN_API] = nameof(TargetDomain);
            return mapping;
        }

        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (string.Equals(serverKey, OAUTH_PROVIDER_API))
            {
                // If the key is missing the flag keeps its earlier value; if present, the
                // comparison ignores case, so "Google" sets true and any other text, including
                // "generic_oauth", sets false.
                if (jObj.Has(OAUTH_PROVIDER_API))
                {
                    string provider = jObj.GetString(OAUTH_PROVIDER_API);
                    if (!StringExtension.IsNullOrEmpty(provider) && provider.ToLower().Equals(GOOGLE_PROVIDER))
                    {
                        IsSupportGoogle = true;
                    }
                    else
                    {
                        IsSupportGoogle = false;
                    }
                }
            }
            else if (string.Equals(serverKey, SAML_BY_PASS_ACTIVATE_ACCOUNT_API))
            {
                //t: true, f: false
                if (jObj.Has(SAML_BY_PASS_ACTIVATE_ACCOUNT_API))
                {
                    string isByPass = jObj.GetString(SAML_BY_PASS_ACTIVATE_ACCOUNT_API);
                    // Only the text t, in either case, counts as true; "f", "true" or an empty
                    // string all give false.
                    if (!StringExtension.IsNullOrEmpty(isByPass) && isByPass.ToLower().Equals("t"))
                    {
                        IsByPassActive = true;
                    }
                    else
                    {
                        IsByPassActive = false;
                    }
                }
            }
            // Both handled keys still pass on to base.parseCustom, and its result is what the
            // method returns.
            return base.parseCustom(serverKey, jObj);
        }
    }
}
