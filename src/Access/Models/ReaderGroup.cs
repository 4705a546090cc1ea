namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// A group of the readers of one card system.
    /// </summary>
    public class ReaderGroup : BaseIdentity
    {
        public long CardSystemID { get; set; }

        public string Name { get; set; }
    }
}
