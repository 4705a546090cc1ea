/*
 * Holds a postal address and extends the inherited key-to-property mapping with its six server
 * keys, such as ADDRESS or COUNTRY_KEY.
 */
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class Address : Base
    {
        protected const string ADDRESS_API = "ADDRESS";
        protected const string ADDRESS2_API = "ADDRESS2";
        protected const string CITY_API = "CITY";
        protected const string COUNTRY_KEY_API = "COUNTRY_KEY";
        protected const string POSTCODE_API = "POSTCODE";
        protected const string STATE_API = "STATE";


        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public long CountryKey { get; set; }
        public string Postcode { get; set; }
        public string State { get; set; }

        /// <summary>
        /// Starts from the base class mapping so inherited keys keep their entries, then adds one
        /// entry per address key; note that the key ADDRESS maps to Address1, not to a property
        /// named Address.
        /// </summary>
        protected override IDictionary<string, string> fieldMap()
        {
            IDictionary<string, string> mapping = base.fieldMap();
            mapping[ADDRESS_API] = nameof(Address1);
            mapping[ADDRESS2_API] = nameof(Address2);
            mapping[CITY_API] = nameof(City);
            mapping[COUNTRY_KEY_API] = nameof(CountryKey);
            mapping[POSTCODE_API] = nameof(Postcode);
            mapping[STATE_API] = nameof(State);
            return mapping;
        }

    }
}
