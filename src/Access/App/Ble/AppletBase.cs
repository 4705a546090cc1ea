namespace App.Ble {
    /// <summary>
    /// An applet of an emulated card: it answers each command APDU with a response APDU.
    /// </summary>
    public abstract class AppletBase {
        protected AppletBase() {
        }

        public abstract byte[] process(byte[] apdu);
    }

    /// <summary>
    /// The data of an emulated card, which gives the applet that answers for it.
    /// </summary>
    public interface ICardData {
    }

    /// <summary>
    /// The data of a contactless card, known by its UID.
    /// </summary>
    public interface IClCardData {
    }

    /// <summary>
    /// Receives what a MIFARE applet is sent, tagged with a key byte.
    /// </summary>
    public delegate void MifareEvent(byte key, byte[] data);
}
