namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// This lets a record give the ID of the record it belongs to.
    /// </summary>
    public interface HasParent
    {
        /// <summary>
        /// Gets the parent identifier.
        /// </summary>
        /// <returns>The parent identifier.</returns>
        long GetParentID();
    }
}
