/*
 * List view that installs zero-sized stack layouts as header and footer when constructed, so both
 * slots are filled without taking any visible space.
 */
using Draritia.Core.UI;
using Draritia.Core.UI.Controls;

namespace com.cyrodor.Access.UI.Controls
{
    public class CustomWalletListView : ListView
    {

        public CustomWalletListView()
        {
            this.Header = new StackLayout
            {
                WidthRequest = 0,
                HeightRequest = 0
            };
            this.Footer = new StackLayout
            {
                WidthRequest = 0,
                HeightRequest = 0
            };
        }
    }
}
