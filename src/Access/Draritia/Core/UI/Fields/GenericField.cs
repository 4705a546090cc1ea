/*
 * Stack layout that pairs a title label with a caller-supplied view of type T, naming both from
 * one id.
 */
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Layouts;
using Draritia.Core.UI.Properties;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;

namespace Draritia.Core.UI.Fields {
    public class GenericField<T> : Layouts.StackLayout where T : View {

        public Draritia.Core.UI.Controls.Label Title {
            get; private set;
        }

        public T View {
            get; private set;
        }

        public GenericField(string id, string titleTranslateKey, T view, string titleStyle = null, string style = null)
            : base(style) {
            // The title is added first, so it sits above or before the view in the stack.
            Title = Utils.UI.Label(id + "-Title", titleTranslateKey, titleStyle);
            Add(Title);
            View = view;
            Add(View);
            // A StyleId the view already has is kept; otherwise the view gets id plus "-View",
            // e.g. "name-View" beside the title "name-Title".
            if(string.IsNullOrEmpty(View.StyleId)) {
                View.StyleId = id + "-View";
            }
        }
    }
}
