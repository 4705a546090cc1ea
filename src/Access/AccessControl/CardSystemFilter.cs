/*
 * Builds a predicate matching card systems whose BuildingSystemID is one of the ids given at
 * construction.
 */
namespace AccessControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using com.cyrodor.Access.DB.Entity;
    using Messages;

    public class CardSystemFilter : IPredicateBuilder<CardSystemEntity>
    {
        public CardSystemFilter(params long[] buildingSystemId)
        {
            buildingSystemIds = buildingSystemId;
        }

        private readonly IEnumerable<long> buildingSystemIds;

        /// <summary>
        /// Matches the card systems of the given building systems.
        /// </summary>
        public Expression<Func<CardSystemEntity, bool>> Build(bool ignoreLogger = false)
        {
            var ids = buildingSystemIds;
            // The lambda captures the local ids. With no ids passed, the params array is empty and
            // nothing matches.
            return cardSystem => ids.Contains(cardSystem.BuildingSystemID);
        }
    }
}
