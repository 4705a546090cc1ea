using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PhoneNumbers;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The countries a phone number can be entered for: each region libphonenumber supports, with
    /// its calling code (Key), region code (Value) and country name (Description), by name.
    /// </summary>
    public static class CountryCode
    {
        public static List<PhoneExt> getPhoneExtList()
        {
            var phoneUtil = PhoneNumberUtil.GetInstance();
            var result = new List<PhoneExt>();
            foreach (var region in phoneUtil.GetSupportedRegions())
            {
                result.Add(new PhoneExt
                {
                    Key = phoneUtil.GetCountryCodeForRegion(region),
                    Value = region,
                    Description = countryName(region)
                });
            }
            return result.OrderBy(ext => ext.Description).ToList();
        }

        // The region's English name; a region .NET does not know keeps its code.
        private static string countryName(string region)
        {
            try
            {
                return new RegionInfo(region).EnglishName;
            }
            catch (System.ArgumentException)
            {
                return region;
            }
        }
    }
}
