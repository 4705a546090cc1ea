/*
 * Platform contract for attaching a gesture recognizer to a Forms view and removing it again.
 */
using Cyteno.Core.Gestures.Recognizers;
using Xamarin.Forms;
using GestureRecognizer = Cyteno.Core.Gestures.Recognizers.GestureRecognizer;

namespace Cyteno.Core.Gestures
{
    public interface GestureNative
    {
        void Attach(VisualElement view, GestureRecognizer recognizer);
        void Detach(VisualElement view, GestureRecognizer recognizer);
    }
}
