/*
 * Maps readers between their model and their stored row for the EntityRepository base, which calls
 * these methods on each read and write. Reads rebuild the model from the JSON column. Writes
 * serialize the model and copy the serial, card system and both identifier fields into columns
 * used for lookup.
 */
namespace AccessUtilities {
    using AccessControl;
    using Platform;
    using com.cyrodor.Access.DB.Entity;
    using com.cyrodor.Access.Models;

    /// <summary>
    /// Stores readers as JSON plus serial and identifier columns for lookup.
    /// </summary>
    public class ReaderRepository : EntityRepository<Reader, ReaderEntity> {
        public ReaderRepository(AccessControl.LocalDatabase dbController, bool cache = true) : base(dbController, cache) { }
        protected override Reader mapToModel(ReaderEntity entity) {
            Reader reader = entity?.JsonData?.deserializeJson<Reader>();
            // Unreadable JSON yields an ID-only placeholder flagged for deletion.
            if (reader == null && entity != null) {
                reader = new Reader { ID = entity.Id, NeedCleanUpOnDbV2 = true };
            }
            return reader;
        }
        protected override ReaderEntity mapToEntity(Reader model) {
            return new ReaderEntity {
                Id = model.LocalStoreId(),
                JsonData = model.ToJson(),
                SerialNumber = model.Serial,
                CardSystemId = model.CardSystemID,
                Identifier = model.Identifier,
                MasterIdentifier = model.MasterIdentifier
            };
        }
    }
}
