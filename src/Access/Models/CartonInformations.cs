/*
 * Holds a count and a list of cartons from one server response, parsing each DATA element into a
 * CartonInformation.
 */
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class CartonInformations : BaseIdentity
    {

        public IList<CartonInformation> Cartons { get; set; } = new List<CartonInformation>();

        public CartonInformations(JSONObject json)
        {
            this.Parse(json);
        }

        public const string COUNT_API = "COUNT";
        public const string DATA_API = "DATA";
        public long Count { get; set; }

        // Map For DataBase Protocol
        protected override IDictionary<string, string> fieldMap()
        {
            var retVal = base.fieldMap();
            retVal[COUNT_API] = nameof(Count);
            retVal[DATA_API] = nameof(Cartons);
            return retVal;
        }

        protected override void parseList(string serverKey, JSONArray array)
        {
            base.parseList(serverKey, array);
            base.parseList(serverKey, array);
            if(serverKey == DATA_API)
            {
                // A fresh list replaces any earlier contents on each parse.
                Cartons = new List<CartonInformation>();
                // A null array yields zero iterations and an empty Cartons list.
                var count = array?.Length() ?? 0;
                for (int i = 0; i < count; ++i)
                {
                    var item = array?.Get(i);
                    // Each element is cast with as, so an element that is not a JSONObject reaches
                    // the constructor as null.
                    this.Cartons.Add(new CartonInformation((item as JSONObject)));
                }
            }
        }
    }
}
