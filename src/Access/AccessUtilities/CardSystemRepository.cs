/*
 * Maps card systems between their model and their stored row for the shared EntityRepository base,
 * which calls these two methods on each read and write. Reads rebuild the model from the JSON
 * column. Writes serialize the whole model again and copy the company and building system IDs into
 * their own columns so queries can filter on them.
 */
namespace AccessUtilities {
    using AccessControl;
    using Platform;
    using com.cyrodor.Access.DB.Entity;
    using com.cyrodor.Access.Models;

    /// <summary>
    /// Stores card systems as JSON plus company and building system columns.
    /// </summary>
    public class CardSystemRepository : EntityRepository<CardSystem, CardSystemEntity> {
        public CardSystemRepository(AccessControl.LocalDatabase dbController, bool cache = true) : base(dbController, cache) { }
        protected override CardSystem mapToModel(CardSystemEntity entity) {
            CardSystem cardSystem = entity?.JsonData?.deserializeJson<CardSystem>();
            // Unreadable JSON yields an ID-only placeholder flagged for deletion.
            if (cardSystem == null && entity != null) {
                cardSystem = new CardSystem { ID = entity.Id, NeedCleanUpOnDbV2 = true };
            }
            return cardSystem;
        }
        protected override CardSystemEntity mapToEntity(CardSystem model) {
            return new CardSystemEntity {
                Id = model.ID,
                JsonData = model.ToJson(),
                CompanyId = model.BuildingSystem?.CompanyID ?? -1L,
                BuildingSystemID = model.BuildingSystemID
            };
        }
    }
}
