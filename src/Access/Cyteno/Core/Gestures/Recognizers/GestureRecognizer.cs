using Xamarin.Forms;

namespace Cyteno.Core.Gestures.Recognizers
{
    /// <summary>
    /// Base Element shared by the tap and long-tap recognizers; it adds nothing itself.
    /// </summary>
    public class GestureRecognizer : Element
    {
        public GestureRecognizer()
        { }
    }
}
