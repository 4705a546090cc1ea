/*
 * Bundles a wallet card's data with origin and target rectangles and a background color.
 */
using com.cyrodor.Access.CyroDor.UI.Pages.Base;
using com.cyrodor.wallet.core.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{

    public class TransitionProps
    {
        public WalletCardData data { get; set; }

        public Rectangle origin { get; set; }

        public Rectangle target { get; set; }

        public Xamarin.Forms.Color backgroundColor { get; set; }
    }
}
