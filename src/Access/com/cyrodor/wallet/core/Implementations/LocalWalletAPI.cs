using System.Collections.Generic;
using com.cyrodor.wallet.core.Models;
using Platform;

namespace com.cyrodor.wallet.core.Implementations
{
    /// <summary>
    /// The wallet's local side (used by the wallet page, which imports it with `using static`):
    /// the cards as the device stores them, in their order, and the switch of the empty-wallet
    /// view.
    /// </summary>
    public static class LocalWalletAPI
    {
        public static class LocalWalletRepo
        {
            /// <summary>
            /// One card for each credential in the local store, numbered 0, 1, 2... in stored
            /// order (Position); the page matches the view model's cards against them by ID.
            /// </summary>
            public static IList<WalletCardData> GetWalletCardData()
            {
                var cards = WalletCardData.fromBuildingAccesses(ManagerRegistry.BuildingAccesses.GetAll());
                for (int i = 0; i < cards.Count; i++)
                {
                    cards[i].Position = i;
                }
                return cards;
            }
        }

        public static class store_transport
        {
            /// <summary>
            /// Whether the empty-wallet view may be shown when no card is stored.
            /// </summary>
            public static bool external_cards_visible { get; set; } = true;
        }
    }
}
