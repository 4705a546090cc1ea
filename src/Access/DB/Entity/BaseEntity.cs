namespace com.cyrodor.Access.DB.Entity
{
    using global::Platform;
    using global::SQLite;

    public class BaseEntity
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [PrimaryKey]
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets the json data.
        /// </summary>
        /// <value>The json data.</value>
        [Column("data")]
        public string JsonData { get; set; }

        /// <summary>
        /// Encrypt Data Json
        /// </summary>
        public virtual void Encrypt()
        {
            // Only JsonData is encrypted; the other columns stay readable so they can be indexed
            // and queried.
            JsonData = StringEncryption.Encrypt(JsonData);
        }

        /// <summary>
        /// Decrypt Data Json
        /// </summary>
        public void Decrypt()
        {
            // Decrypting twice, or decrypting plain text, depends entirely on StringEncryption;
            // callers decrypt once per read.
            JsonData = StringEncryption.Decrypt(JsonData);
        }
    }
}
