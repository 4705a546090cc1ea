namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Data for check lf card
    /// </summary>
    public class LfData
    {
        public byte[] DataBytes { get; set; }

        /// <summary>
        /// Defaults to true, treating every card as LF.
        /// </summary>
        public bool IsLf { get; set; } = true;//Default for lf only because not find condition to check high yet
    }
}
