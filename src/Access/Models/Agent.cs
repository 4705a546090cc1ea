namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// A company's sync settings as the server gives them (companies/key/{id}).
    /// </summary>
    public class Agent
    {
        /// <summary>
        /// Minutes allowed between two syncs.
        /// </summary>
        public long timeBetweenSync { get; set; }
    }
}
