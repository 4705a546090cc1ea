namespace Cyrodor.ZalleRix.CardSimLib.Card
{
    using System.Collections.Generic;

    /// <summary>
    /// Maps each card type to the card technologies it can be emulated as.
    /// </summary>
    public static class CardTypeTech
    {
        /// <summary>
        /// Returns a new list on every call, so callers may change it freely.
        /// </summary>
        public static List<Technology> getSupportTech(this CardType cardType)
        {
            switch (cardType)
            {
                case CardType.PIV:
                    List<Technology> piv = new List<Technology>();
                    piv.Add(Technology.PCSC);
                    piv.Add(Technology.Type4);
                    return piv;
                case CardType.Desfire:
                    List<Technology> dsf = new List<Technology>();
                    dsf.Add(Technology.Type4);
                    return dsf;
                case CardType.FidoU2fHid:
                    List<Technology> fido = new List<Technology>();
                    fido.Add(Technology.PCSC);
                    return fido;
                // Any card type not listed above, including values added later, is reported as
                // Mifare only.
                default:
                    List<Technology> mifare = new List<Technology>();
                    mifare.Add(Technology.Mifare);
                    return mifare;

            }
        }
    }
}
