namespace com.cyrodor.wallet.authV2.Models.Card
{
    public enum CardDataType
    {
        MifareData,
        PivData,
        WindowHelloCardData,
        PivAndWindowHelloCardData
    }
    /// <summary>
    /// Numbering starts at 1, so default(CardType) is 0, which is not a named member.
    /// getSupportTech maps that 0 to Mifare.
    /// </summary>
    public enum CardType
    {
        PIV  =   1,
        Desfire = 2,
        MifareClassic1k = 3,
        MifareClassic4k = 4,
        PelririoManagement = 5,
        Lf =    6,
        FidoU2fHid=7,
        Bootloader=8,
        SelfEnrollment=9,
        SafeProx=10,
        ExtenderLf=11,
        MifareClassic256bytes=12,
        MifareClassic16k=13,
        /// <summary>
        /// The card holder's unique ID (CHUID) as a reader reads it off a tapped card, used to
        /// learn a card's Wiegand number (ReaderManager.GetWiegand). The SDK has no such type, so
        /// it maps to Lf there.
        /// </summary>
        CARD_CHUID=14,
        /// <summary>
        /// The 60-bit card type a reader is read and configured over (ReaderInformationsPage's
        /// LF requests).
        /// </summary>
        ETHERLAND_60BIT=15,
        /// <summary>
        /// A physical card, the type AdminInstallerPage's configuration context names.
        /// </summary>
        PHYSICAL_CARD=16
    }
    /// <summary>
    /// There are no explicit values, so PCSC is 0 and also the default.
    /// </summary>
    public enum Technology
    {
        PCSC,
        Mifare,
        Type4,
        /// <summary>
        /// The reader finds the card's technology itself (ReaderManager.GetWiegand). The SDK has
        /// no such technology, so it maps to Mifare there.
        /// </summary>
        AUTO_SCAN,
        /// <summary>
        /// DESFire, the technology a reader is read and configured over (ReaderInformationsPage).
        /// </summary>
        DESFire,
        /// <summary>
        /// No technology named (AdminInstallerPage's configuration context).
        /// </summary>
        UNKNOWN
    }
}
