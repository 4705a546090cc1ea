/*
 * Frame subclass with no behaviour of its own. Its constructor only calls Frame's.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Authentication
{
    public class ShadowFrame : Frame
    {
        public ShadowFrame() : base()
        {
        }
    }
}
