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
        /// The reader as a configuration left it, for the caller to store.
        /// </summary>
        public Reader transportConfigs { get; set; }

        /// <summary>
        /// The reader a configuration run wrote, how the run ended and, when it failed, its error
        /// result.
        /// </summary>
        public Reader ReaderConfig { get; set; }
        public PelririoTransportContext.TransportType Type { get; set; }
        public T Exception { get; set; }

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
        public T ResultData {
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
        /// The reader answered that it does not support the command: its status word (Error) is
        /// NO_SUPPORT (6D00).
        /// </summary>
        public bool IsNotSupportCmd {
            get { return com.cyrodor.Access.Models.ModelsExtension.ReaderExtensions.ToResponseCode(Error) == ResponseCode.NO_SUPPORT; }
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

namespace com.cyrodor.Access.BL.Models {
    /// <summary>
    /// The outcomes a transport context can end with.
    /// </summary>
    public static class PelririoTransportContext {
        public enum TransportType {
            Unknown,
            Success,
            Failed
        }
    }
}
