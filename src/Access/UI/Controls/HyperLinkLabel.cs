/*
 * Plain Label subclass that adds no behavior of its own.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class HyperLinkLabel : Label
    {
        public HyperLinkLabel()
        {
        }
    }
}
