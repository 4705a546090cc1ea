/*
 * Credential record whose three date properties keep a parallel long tick value in step: each date
 * setter stores the date, then recomputes the matching ticks with ToJavaTicks.
 */
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;

namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class Credential
    {
        private System.DateTime lastUseDate;
        private System.DateTime expireDate;
        private System.DateTime effectiveDate;
        public string Id { get; set; }
        public string Username { get; set; }
        public string UserIdentifier { get; set; }
        public string IdentitySystemId { get; set; }
        public string IdentitySystemName { get; set; }
        public string CredentialSystemId { get; set; }
        public string CredentialIdentifier { get; set; }
        public string ContactEmail { get; set; }
        public string OrganizationName { get; set; }

        public System.DateTime LastUseDate
        {
            get => lastUseDate;
            set
            {
                lastUseDate = value;
                // LastUseTimeTicks has a private setter, so assigning LastUseDate is the only way
                // it changes; until then the date is DateTime.MinValue and the ticks are 0.
                LastUseTimeTicks = lastUseDate.ToJavaTicks();
            }
        }

        public System.DateTime ExpireDate
        {
            get => expireDate;
            set
            {
                expireDate = value;
                // Same pairing as LastUseDate: ExpireTimeTicks is recomputed on every assignment,
                // even when the date is unchanged.
                ExpireTimeTicks = expireDate.ToJavaTicks();
            }
        }

        public System.DateTime EffectiveDate
        {
            get => effectiveDate;
            set
            {
                effectiveDate = value;
                // EffectiveTimeTicks follows EffectiveDate in the same way.
                EffectiveTimeTicks = effectiveDate.ToJavaTicks();
            }
        }

        public string AutoAuthenticate { get; set; }
        public bool AutoAuthenticateChangeable { get; set; }
        public string FrontImagePath { get; set; }
        public string BackImagePath { get; set; }
        public bool IsSupportPassDesign { get; set; }
        public long LastUseTimeTicks { get; private set; }
        public long ExpireTimeTicks { get; private set; }
        public long EffectiveTimeTicks { get; private set; }
        public LicenseStatus LicenseStatus { get; set; }
        public string ConnectedSensorName { get; set; }
        public bool IsSenSorConnected { get; set; }
    }
}
