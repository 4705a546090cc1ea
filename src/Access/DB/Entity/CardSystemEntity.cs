namespace com.cyrodor.Access.DB.Entity
{
    using global::SQLite;
    using Cyteno.Core.Services;

    /// <summary>
    /// CardSystemEntity.cs
    /// </summary>
    public class CardSystemEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the building system identifier.
        /// </summary>
        /// <value>The building system identifier.</value>
        [Indexed]
        [Column("buildingSystemID")]
        public long BuildingSystemID { get; set; }

        /// <summary>
        /// Gets or sets the company identifier.
        /// </summary>
        /// <value>The company identifier.</value>
        [Indexed]
        [Column("companyId")]
        public long CompanyId { get; set; }
    }
}
