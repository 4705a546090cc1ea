namespace Cyrodor.ZalleRix.CardSimLib.Card
{
    /// <summary>
    /// The kinds of card the wallet emulates. The members carry the names and numbers of the wallet
    /// SDK's own CardType, which is mapped onto this one by name; 0 is Unknown. The MIFARE_* names
    /// are the card format's names for the same MIFARE Classic cards.
    /// </summary>
    public enum CardType
    {
        Unknown = 0,
        PIV = 1,
        Desfire = 2,
        MifareClassic1k = 3,
        MifareClassic4k = 4,
        PelririoManagement = 5,
        Lf = 6,
        FidoU2fHid = 7,
        Bootloader = 8,
        SelfEnrollment = 9,
        SafeProx = 10,
        ExtenderLf = 11,
        MifareClassic256bytes = 12,
        MifareClassic16k = 13,
        PKI = 14,
        Mifare_Classic = 15,
        MifareID = 16,
        NTAG213 = 17,
        NTAG216 = 18,
        MIFARE_1k = MifareClassic1k,
        MIFARE_4k = MifareClassic4k,
        MIFARE_256bytes = MifareClassic256bytes,
        MIFARE_16k = MifareClassic16k,
        /// <summary>
        /// A 26-bit Wiegand card, the type a reader session is set up with to put the reader into
        /// DFU (ReaderManager.EnableDFU).
        /// </summary>
        Wiegand26 = 19,
        /// <summary>
        /// The MIFARE card type SensorParamPage checks a card system's format against (the type
        /// CardSystemExtensions.IsMifareUidOnly names MIFARE Classic).
        /// </summary>
        Mifare = Mifare_Classic
    }

    /// <summary>
    /// The card technologies a card can be emulated as. PCSC is 0, the default.
    /// </summary>
    public enum Technology
    {
        PCSC,
        Mifare,
        Type4,
        MifareClassicType,
        TechNfcA,
        /// <summary>
        /// HID technology, with Wiegand26 for the DFU session (ReaderManager.EnableDFU).
        /// </summary>
        Hid
    }
}
