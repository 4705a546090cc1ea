using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.CyroDor.UI.Controls;

namespace com.cyrodor.Access.UI.Pages
{
    /// <summary>
    /// The members of the country-code list that ListPhoneExtPage.cs uses and does not declare:
    /// the search entry, the countries shown (the popular ones first), and the country picked
    /// when nothing is selected.
    /// </summary>
    public partial class ListPhoneExtPage
    {
        private static readonly string TAG = typeof(ListPhoneExtPage).FullName;

        // Region codes listed first, in this order.
        protected string[] popularCountries;
        // Region code of the default country (the UI locale's or the caller's).
        protected string DefaultCountryCode { get; set; }

        protected CyrodorEntry searchBar;
        protected List<PhoneExt> phoneExtList;

        /// <summary>
        /// The entry of DefaultCountryCode, or null when the list has none for it.
        /// </summary>
        public PhoneExt DefaultCountry
        {
            get { return phoneExtList?.FirstOrDefault(ext => ext.IsDefault); }
        }

        /// <summary>
        /// A copy of each country, the popular ones first, with IsDefault marking the default
        /// country; with isShowCode each name also shows its calling code, e.g. "France (+33)".
        /// </summary>
        protected List<PhoneExt> processPhoneExtList(List<PhoneExt> countries, bool isShowCode)
        {
            var result = new List<PhoneExt>();
            if (countries == null)
            {
                return result;
            }
            var popular = popularCountries ?? new string[0];
            var ordered = countries.Where(ext => popular.Contains(ext.Value)).OrderBy(ext => System.Array.IndexOf(popular, ext.Value))
                .Concat(countries.Where(ext => !popular.Contains(ext.Value)));
            foreach (var ext in ordered)
            {
                result.Add(new PhoneExt
                {
                    Key = ext.Key,
                    Value = ext.Value,
                    IsDefault = string.Equals(ext.Value, DefaultCountryCode, System.StringComparison.OrdinalIgnoreCase),
                    Description = isShowCode ? $"{ext.Description} (+{ext.Key})" : ext.Description
                });
            }
            return result;
        }
    }
}
