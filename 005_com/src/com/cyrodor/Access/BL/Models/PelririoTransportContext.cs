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
