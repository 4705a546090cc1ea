/*
 * Stack layout that applies a style resource by key and wraps child-list edits in methods
 * returning the layout itself, so calls chain as layout.Add(a).Add(b).
 */
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using XF = Xamarin.Forms;

namespace Draritia.Core.UI.Layouts {
    public class StackLayout : XF.StackLayout {

        public StackLayout() : this("Default.StackLayout.Style") { }
        public StackLayout(string style) {
            if(!style.IsNullOrEmpty()) {
                Style = Application.GetResource<Style>(style);
            }
        }

        public StackLayout Add(View view) {
            Children.Add(view);
            return this;
        }

        public StackLayout Clear() {
            Children.Clear();
            return this;
        }

        /// <summary>
        /// A view that is not a child is ignored, because the result of Children.Remove is
        /// discarded.
        /// </summary>
        public StackLayout Remove(View view) {
            Children.Remove(view);
            return this;
        }

        /// <summary>
        /// The index goes straight to Children, so a value outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public StackLayout RemoveAt(int index) {
            Children.RemoveAt(index);
            return this;
        }
    }
}
