using App.Ble;
using App.Card;

namespace Cyrodor.ZalleRix.CardSimLib.Card
{
    public class SendLfRfidCode
    {
        public bool Error { get; set; }
        public string ErrorMessage { get; set; }
        public string ReaderName { get; set; }
    }

    public class MifareApplet : AppletBase
    {
        public const byte KEY_RESPONSE = 0xFF;
        
        public const byte MIFARE_SUCCESS = 0x01;
        public const byte MIFARE_ERROR = 0x03;

        MifareData md;

        public MifareApplet(MifareData md)
        {
            this.md = md;
        }

        /// <summary>
        /// An empty APDU is a read of the whole memory image. Any other APDU goes to the event and
        /// gets an empty reply. A null APDU throws.
        /// </summary>
        public override byte[] process(byte[] apdu)
        {            
            if (apdu.Length == 0)
            {
                // The stored array itself is returned, not a copy.
                return this.md.MifareMemoryData;
            }
            else
            {
                // Incoming data is always tagged with KEY_RESPONSE.
                md.notifyEvent(KEY_RESPONSE, apdu);
                return new byte[] { };
            }
        }
    }


    public class MifareData : IClCardData
    {
        public MifareEvent mifareEvent { get; set; }
        public bool SecureOta => true;
        public byte[] CardUid { get; set; }
        public byte[] MifareMemoryData { get; set; }

       
        public void notifyEvent(byte key, byte[] data)
        {
            // With no handler attached, the data is dropped silently.
            if(mifareEvent != null) mifareEvent(key, data);
        }
       
       
        public AppletBase toApplet() {
            // Each call builds a new applet that shares this data object.
            return new MifareApplet(this);
        }
    }

    public class PivClCardData : CardDataSource, IClCardData
    {
        public byte[] CardUid { get; set; }
    }
}
