/*
 * Tag extends Base and overrides fieldMap to add five entries on top of whatever map the base
 * class builds, each pairing an upper-case API key such as TAG_KEY with the name of the Tag
 * property it goes with.
 */
using Cyteno.Core.Services;
using System.Collections;
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class Tag : Base
    {
        protected const string KEY_API = "TAG_KEY";
        protected const string NAME_API = "TAG_NAME";
        protected const string DESCRIPTION_API = "TAG_DESCRIPTION";
        protected const string COMPANY_KEY_API = "COMPANY_KEY";
        protected const string OBJECT_API = "TAG_OBJECT";

        public string Description { get; set; }
        public string Name { get; set; }
        public string TagObject { get; set; }
        public long Key { get; set; }
        public long CompanyKey { get; set;}

        protected override IDictionary<string, string> fieldMap()
        {
            // Starting from the base map keeps its entries. Each indexer set adds the key, or
            // overwrites it if the base already has it, instead of throwing on a duplicate the way
            // Add would.
            var _fieldMap = base.fieldMap();

            // The values are property names held as plain strings, so renaming a property means
            // changing its string here to match.
            _fieldMap[KEY_API] = "Key";
            _fieldMap[NAME_API] = "Name";
            _fieldMap[DESCRIPTION_API] = "Description";
            _fieldMap[COMPANY_KEY_API] = "CompanyKey";
            _fieldMap[OBJECT_API] = "TagObject";

            return _fieldMap;
        }
    }
}
