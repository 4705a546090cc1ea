namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// An identity and a time (Java ticks) a record is made from: the event log's placeholder row
    /// of an empty list is an AccessReport built from one (ID -1).
    /// </summary>
    public class TimestampIdentity
    {
        public long ID { get; set; } = -1;

        public long Timestamp { get; set; }
    }
}
