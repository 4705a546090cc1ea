namespace com.cyrodor.Access.BL.Models {
    using com.cyrodor.Access.Models;

    /// <summary>
    /// Result of one reader transport exchange with an optional payload.
    /// </summary>
    public class PelririoTransportContext<T> {
        private T _data;
        public bool isSuccess { get; set; }
        public bool isOverDesfire { get; set; }
        public T data {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// The outcome of the exchange: the error text the reader answered (null on success), the
        /// transport error code, the exception that ended it, the bytes sent and received, and
        /// its duration.
        /// </summary>
        public string Error { get; set; }
        public string errorCode { get; set; }
        public System.Exception exception { get; set; }
        public byte[] request { get; set; }
        public byte[] response { get; set; }
        public int ElapsedMs { get; set; }
        public int checkSum { get; set; }

        /// <summary>
        /// The flag and the payload as ReaderManager and its helpers name them.
        /// </summary>
        public bool IsSuccess {
            get { return isSuccess; }
            set { isSuccess = value; }
        }
        public T Data {
            get { return data; }
            set { data = value; }
        }

        public PelririoTransportContext() {
        }

        public PelririoTransportContext(bool isSuccess, T data) {
            this.isSuccess = isSuccess;
            this.data = data;
        }

        public PelririoTransportContext(bool isSuccess) {
            this.isSuccess = isSuccess;
        }

        public PelririoTransportContext(bool isSuccess, bool isOverDesfire) {
            this.isSuccess = isSuccess;
            this.isOverDesfire = isOverDesfire;
        }

        public void setData(T data) {
            this.data = data;
        }

        public T getData() {
            return data;
        }

        /// <summary>
        /// Holds a failed result with no payload.
        /// </summary>
        public static PelririoTransportContext<T> dummy() {
            return new PelririoTransportContext<T>(false, false);
        }

        /// <summary>
        /// Returns an empty string unless the auth-v2 notice setting is on; otherwise it shows
        /// which path carried the exchange.
        /// </summary>
        public string getDebugLabel() {
            return !Configuration.Get().EnableAuthV2Noti ? "" : ((!isOverDesfire) ? " (v1)" : " (v2)");
        }
    }
}
