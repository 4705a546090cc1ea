/*
 * Holds descriptive text about one third-party package in ten string properties and fills them
 * from a JSONObject, reading each value from a key spelled exactly like its property.
 */
using System;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Models
{
    public class ThirdPartyData
    {
        public string PackageName { get; set; }
        public string PackageVersion { get; set; }
        public string PackageLicense { get; set; }
        public string ImportType { get; set; }
        public string SourceCode { get; set; }
        public string PackageUsage { get; set; }
        public string PackageModification { get; set; }
        public string PackageDistribution { get; set; }
        public string DirectLinkToLicenseWithinThePackage { get; set; }
        public string DirectLinkToSourceCode { get; set; }

        public void FromJsonObject(JSONObject jObject)
        {
            // One try covers all ten reads. If any GetString call throws, the properties set
            // before it keep their new values, the rest keep their old ones, and the exception is
            // logged, not rethrown, so the caller cannot tell a partial load from a full one. A
            // null jObject fails on the first read and is handled the same way.
            try
            {
                this.PackageName = jObject.GetString("PackageName");
                this.PackageVersion = jObject.GetString("PackageVersion");
                this.PackageLicense = jObject.GetString("PackageLicense");
                this.ImportType = jObject.GetString("ImportType");
                this.SourceCode = jObject.GetString("SourceCode");
                this.PackageUsage = jObject.GetString("PackageUsage");
                this.PackageModification = jObject.GetString("PackageModification");
                this.PackageDistribution = jObject.GetString("PackageDistribution");
                this.DirectLinkToLicenseWithinThePackage = jObject.GetString("DirectLinkToLicenseWithinThePackage");
                this.DirectLinkToSourceCode = jObject.GetString("DirectLinkToSourceCode");
            }
            catch (Exception ex)
            {
                Log.Exception("FromJsonObject", "Got Exception", ex);
            }
        }
    }
}
