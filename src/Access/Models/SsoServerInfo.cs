/*
 * Describes SSO support reported by the server as a single SsoProvider value plus display details
 * and an optional nested SsoServer. Three keys mapped to CUSTOM_FIELD_API feed parseCustom:
 * OAUTH_PROVIDER and SSO_IS_SUPPORT both write SupportProvider, and SAML_BY_PASS_ACTIVATE_ACCOUNT
 * sets IsByPassActive. The IsSupport methods each compare SupportProvider with one enum member.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// DP
    /// </summary>
    public class SsoServerInfo : Base
    {
        const string GOOGLE_PROVIDER = "google";
        const string GENERIC_PROVIDER = "generic_oauth";
        protected const string SSO_IS_SUPPORT_API = "SSO_IS_SUPPORT";
        protected const string IDP_DESCRIPTION_API = "IDP_DESCRIPTION";
        protected const string IDP_DISPLAY_NAME_API = "IDP_DISPLAY_NAME";
        protected const string IDP_LOGO_API = "IDP_LOGO";
        protected const string OAUTH_PROVIDER_API = "OAUTH_PROVIDER";
        protected const string SAML_BY_PASS_ACTIVATE_ACCOUNT_API = "SAML_BY_PASS_ACTIVATE_ACCOUNT";
        
        /// <summary>
        /// The result can depend on the order keys are parsed: OAUTH_PROVIDER google then
        /// SSO_IS_SUPPORT false ends as NONE, while the reverse order ends as GOOGLE.
        /// </summary>
        public SsoProvider SupportProvider { get; set; }

        public string Description { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }

        public bool IsByPassActive { get; private set; }

        /// <summary>
        /// Unlike the other keys, this one is lower-camel case, matching the property name exactly.
        /// </summary>
        protected const string SERVER_INFO_API = "serverInfo";
        /// <summary>
        /// The SSO server itself; AuthenticateManager fills it from the SamlServer when the
        /// answer has none.
        /// </summary>
        public SsoServer serverInfo { get; set; }

        /// <summary>
        /// True for SAML, GOOGLE, GENERIC or any member other than NONE.
        /// </summary>
        public bool IsSupportSso()
        {
            return SupportProvider != SsoProvider.NONE;
        }

        public bool IsSupportSaml()
        {
            return SupportProvider == SsoProvider.SAML;
        }

        public bool IsSupportGoogle()
        {
            return SupportProvider == SsoProvider.GOOGLE;
        }

        public bool IsSupportGeneric()
        {
            return SupportProvider == SsoProvider.GENERIC;
        }

        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> mapping = base.fieldMap();
            mapping[SSO_IS_SUPPORT_API] = CUSTOM_FIELD_API;
            mapping[IDP_DESCRIPTION_API] = nameof(Description);
            mapping[IDP_DISPLAY_NAME_API] = nameof(Name);
            mapping[IDP_LOGO_API] = nameof(Logo);
            mapping[OAUTH_PROVIDER_API] = CUSTOM_FIELD_API;
            mapping[SAML_BY_PASS_ACTIVATE_ACCOUNT_API] = CUSTOM_FIELD_API;
            mapping[SERVER_INFO_API] = nameof(serverInfo);
            return mapping;
        }

        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (string.Equals(serverKey, OAUTH_PROVIDER_API))
            {
                if (jObj.Has(OAUTH_PROVIDER_API))
                {
                    string provider = jObj.GetString(OAUTH_PROVIDER_API);
                    // Matching ignores case; a provider other than google or generic_oauth, or an
                    // empty one, leaves SupportProvider as it was rather than resetting it.
                    if (!StringExtension.IsNullOrEmpty(provider) && provider.ToLower().Equals(GOOGLE_PROVIDER))
                    {
                        SupportProvider = SsoProvider.GOOGLE;
                    }
                    else if (!StringExtension.IsNullOrEmpty(provider) && provider.ToLower().Equals(GENERIC_PROVIDER))
                    {
                        SupportProvider = SsoProvider.GENERIC;
                    }
                }
            }
            else if (string.Equals(serverKey, SAML_BY_PASS_ACTIVATE_ACCOUNT_API))
            {
                if (jObj.Has(SAML_BY_PASS_ACTIVATE_ACCOUNT_API))
                {
                    //t: true, f: false
                    string isByPass = jObj.GetString(SAML_BY_PASS_ACTIVATE_ACCOUNT_API);
                    // Only t in either case sets true; any other text or empty gives false, and a
                    // missing key keeps the earlier value.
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
            else if (string.Equals(serverKey, SSO_IS_SUPPORT_API))
            {
                if (jObj.Has(SSO_IS_SUPPORT_API))
                {
                    //t: true, f: false
                    if (jObj.GetBoolean(SSO_IS_SUPPORT_API, false))
                    {
                        if (SupportProvider == SsoProvider.NONE)
                        {
                            SupportProvider = SsoProvider.SAML;
                        }
                    }
                    else
                    {
                        SupportProvider = SsoProvider.NONE;
                    }
                }
            }
            // All three handled keys still go on to base.parseCustom, whose result is returned.
            return base.parseCustom(serverKey, jObj);
        }
    }
}
