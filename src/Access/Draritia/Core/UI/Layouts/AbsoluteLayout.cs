/*
 * Wraps the Xamarin.Forms absolute layout so that it takes a named style when it is built. Its
 * child-editing methods return the layout itself, so calls chain, as in new
 * AbsoluteLayout().Clear().Add(a).Add(b).
 */
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI.Layouts
{
    public class AbsoluteLayout : Xamarin.Forms.AbsoluteLayout
    {
        public AbsoluteLayout() : this("Default.AbsoluteLayout.Style")
        {
        }

        public AbsoluteLayout(string style)
        {
            // A null or empty key skips the lookup and leaves the base layout's style as it is.
            if (!style.IsNullOrEmpty())
            {
                Style = Application.GetResource<Style>(style);
            }
        }

        public AbsoluteLayout Add(View view)
        {
            Children.Add(view);
            return this;
        }

        public AbsoluteLayout Clear()
        {
            Children.Clear();
            return this;
        }

        public AbsoluteLayout Remove(View view)
        {
            Children.Remove(view);
            return this;
        }

        public AbsoluteLayout RemoveAt(int index)
        {
            Children.RemoveAt(index);
            return this;
        }
    }
}
