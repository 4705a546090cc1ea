/*
 * A string key–value row in the SQLObject table, keyed by Key.
 */
namespace com.cyrodor.Access.DB.Indexer
{
    using global::SQLite;

    [Table("SQLObject")]
    public class SQLObject
    {
        [PrimaryKey]
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
