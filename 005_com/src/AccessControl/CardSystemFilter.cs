namespace AccessControl
{
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using com.cyrodor.Access.DB.Entity;
    using Messages;

    public class CardSystemFilter : IPredicateBuilder<CardSystemEntity>
    {
        /// <summary>
        /// No arguments give an empty set of building system ids.
        /// </summary>
        public CardSystemFilter(params long[] buildingSystemId)
        {
            buildingSystemIds = buildingSystemId;
        }

        private readonly IEnumerable<long> buildingSystemIds;
    }
}
