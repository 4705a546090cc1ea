/*
 * Reads one server value, LEASHING_DISTANCE, into LeashingDistance through Base's field map.
 * Nothing else is parsed.
 */
using Cyteno.Core.JSON;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class ReaderCustom : Base
    {
        public long LeashingDistance { get; set; }

        #region APIs
        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[LEASHING_DISTANCE_API] = "LeashingDistance";

            return map;
        }

        protected string LEASHING_DISTANCE_API = "LEASHING_DISTANCE";
        #endregion

        #region constructors
        public ReaderCustom() : base()
        {
        }
        #endregion

    }
}
