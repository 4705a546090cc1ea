namespace App.Ble {
    using System.Threading.Tasks;

    /// <summary>
    /// Carries APDUs to and from a device: commands are read from it and responses sent to it.
    /// Timeouts are in milliseconds.
    /// </summary>
    public interface IApduTransport {
        Task<byte[]> readCommandApdu(int timeouts = 1000);

        Task sendResponseApdu(byte[] reponseApdu, int timeouts = 1000);
    }

    /// <summary>
    /// An APDU transport that is started and stopped, takes an init package and tells whether its
    /// link is a leashing one.
    /// </summary>
    public abstract class ApduTransport : IApduTransport {
        public abstract Task startService();

        public abstract Task stopService();

        public abstract Task<byte[]> readCommandApdu(int timeouts = 1000);

        public abstract Task sendResponseApdu(byte[] reponseApdu, int timeouts = 1000);

        public abstract Task sendInitPackage(byte[] initPackage, int timeouts = 1000);

        public abstract bool isLeashing();
    }

    /// <summary>
    /// Cuts a file into records and checks the device's answer to each.
    /// </summary>
    public interface IRecordTransfer {
        int getMaxRecordSize();

        /// <summary>Starts a transfer and gives the number of records it takes.</summary>
        int startFileTranfer(byte[] data, int maxRecordSize, byte[] pin);

        bool hasNext();

        byte[] getNextWrite();

        void handleNotification(byte[] notification);
    }

    /// <summary>
    /// Receives the progress in percent and the size of the record just sent.
    /// </summary>
    public delegate void ProgressChangedHandler(int progress, int length);
}
