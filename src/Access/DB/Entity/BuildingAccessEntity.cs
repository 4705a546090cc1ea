namespace com.cyrodor.Access.DB.Entity
{
    using System;
    using com.cyrodor.Access.Models;
    using global::SQLite;

    [Table("BuildingAccess")]
    public class BuildingAccessEntity : BaseEntity
    {
        /// <summary>
        /// Set by Encrypt on every insert or update, not by callers.
        /// </summary>
        [Column("lastUpdate")]
        public long LastUpdate { get; set; }

        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>The user identifier.</value>
        [Indexed]
        [Column("userId")]
        public long UserId { get; set; }

        /// <summary>
        /// Gets or sets the card system identifier.
        /// </summary>
        /// <value>The card system identifier.</value>
        [Indexed]
        [Column("cardSystemId")]
        public long CardSystemId { get; set; }

        /// <summary>
        /// Gets or sets the expire time.
        /// </summary>
        /// <value>The expire time.</value>
        [Indexed]
        [Column("expireTime")]
        public long ExpireTime { get; set; }

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        /// <value>The distance.</value>
        [Indexed]
        [Column("distance")]
        public double ActivationDistance { get; set; }

        [Indexed]
        [Column("autoAuthenticate")]
        public bool IsSupportAutoAuthen { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is waiting to accept license.
        /// </summary>
        /// <value><c>true</c> if this instance is waiting to accept license; otherwise, <c>false</c>.</value>
        [Indexed]
        [Column("waitingAcceptLicense")]
        public bool IsWaitingToAcceptLicense { get; set; }

        /// <summary>
        /// Gets or sets the auto auth mode of the door
        /// </summary>
        [Indexed]
        [Column("autoAuthenticateMode")]
        public long AutoAuthenticateMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether shake to open is supported
        /// </summary>
        [Indexed]
        [Column("isShakeToOpen")]
        public bool IsShakeToOpen { get; set; }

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

        /// <summary>
        /// Shows license state as licenced, the negation of IsWaitingToAcceptLicense; used in the
        /// access-check logs.
        /// </summary>
        public override string ToString()
        {
            return string.Format("userId: {0}, cardSystemId: {1}, distance: {2}, licenced: {3}", UserId, CardSystemId, ActivationDistance, !IsWaitingToAcceptLicense);
        }
    }
}
