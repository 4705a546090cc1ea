namespace com.cyrodor.Access.DB.Entity
{
    using System;
    using global::SQLite;

    /// <summary>
    /// ReaderEntity.cs
    /// </summary>
    [Table("ReaderEntity")]
    public class ReaderEntity : BaseEntity
    {
        /// <summary>
        /// Set by Encrypt on every insert or update, not by callers.
        /// </summary>
        [Column("lastUpdate")]
        public long LastUpdate { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        [Column("serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the card system identifier.
        /// </summary>
        /// <value>The card system identifier.</value>
        [Column("cardSystem")]
        public long CardSystemId { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [Column("identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the master identifier.
        /// </summary>
        /// <value>The master identifier.</value>
        [Column("masterIdentifier")]
        public string MasterIdentifier { get; set; }

        /// <summary>
        /// Encrypt Data Json
        /// </summary>
        public override void Encrypt()
        {
            base.Encrypt();
            // Stores DateTime.UtcNow.Millisecond, which is only the millisecond component, a value
            // from 0 to 999.
            LastUpdate = DateTime.UtcNow.Millisecond;
        }
    }
}
