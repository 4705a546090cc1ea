/*
 * Extension method that maps a card type to the technologies it supports, returning a new list on
 * each call so callers may change it freely.
 */
using System.Collections.Generic;

namespace com.cyrodor.wallet.authV2.Models.Card
{
    public static class CardTypeTech
    {

        public static List<Technology> getSupportTech(this CardType cardType)
        {
            switch (cardType)
            {
                case CardType.PIV:
                    return new List<Technology>() { Technology.PCSC, Technology.Type4 };
                case CardType.Desfire:
                    return new List<Technology>() { Technology.Type4 };
                case CardType.FidoU2fHid:
                    return new List<Technology>() { Technology.PCSC };
                // All other types, the Mifare Classic and Lf ones included, get Mifare alone.
                default:
                    return new List<Technology>() { Technology.Mifare };
            }
        }
    }
}
