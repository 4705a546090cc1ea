/*
 * Describes an authentication option by name, description and logo, with SAML, Google, OAuthen and
 * bypass flags that all default to false, plus a verification type and challenge overview.
 */
namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class AuthenticationInfo
    {
        public bool IsSupportSaml { get; set; } = false;
        public string Description { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }
        public bool IsSupportGoogle { get; set; } = false;
        public bool IsSupportOAuthen { get; set; } = false;
        public bool IsByPassActive { get; set; } = false;
        public string verificationType { get; set; }
        public string challengeOverview { get; set; }

    }
}
