/*
 * Model owned by a company: CompanyID maps to COMPANY_KEY, while Company maps to COMPANY for
 * parsing but is never written to outgoing bodies.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class CompanyIdentity : BaseIdentity, HasParent
    {
        public long CompanyID { get; set; }
        public const string COMPANY_API = "COMPANY";
        private Company iCompany;
        [JsonIgnore]
        public Func<Company> CompanyProvider { private get; set; }

        [JsonIgnore]
        public Company Company
        {
            // Loads Company from CompanyProvider on first read and caches it; a null result is
            // requested again on the next read.
            get => iCompany ?? (iCompany = CompanyProvider?.Invoke());
            set
            {
                iCompany = value;
                OnPropertyChanged("Company");
            }
        }

        public const string COMPANY_KEY_API = "COMPANY_KEY";

        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            // A long is sent as text, so CompanyID 42 goes out as the string 42.
            map[COMPANY_KEY_API] = nameof(CompanyID);
            map[COMPANY_API] = nameof(Company);
            return map;
        }

        public long GetParentID()
        {
            return CompanyID;
        }

        protected override bool toJsonCustom(string key, JSONObject jObj)
        {
            // Returning true drops COMPANY from every outgoing body; JsonIgnore on Company also
            // keeps it out of Equals and Clone.
            if (string.Equals(key, COMPANY_API)) return true;

            return base.toJsonCustom(key, jObj);
        }
    }
}
