namespace com.cyrodor.Access.BL.Models {
    /// <summary>
    /// What a reader answered to a card replay posted back to it (ReaderManager.doPostReplay): the
    /// card as the reader decodes it, without the status word.
    /// </summary>
    public class ReplayResult {
        public byte[] Data { get; }

        public ReplayResult(byte[] data) {
            Data = data;
        }

        /// <summary>
        /// The card's Wiegand data as hex text; null when the reader gave nothing.
        /// </summary>
        public string GetWiegand() {
            return Data == null || Data.Length == 0 ? null : global::AccessControl.HexConverter.ToHex(Data);
        }
    }
}
