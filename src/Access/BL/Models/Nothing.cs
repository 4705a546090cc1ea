namespace com.cyrodor.Access.BL.Models {
    /// <summary>
    /// The payload type of a transport exchange that carries no data back.
    /// </summary>
    public sealed class Nothing {
    }
}
