/*
 * View field whose GetView<T> returns the wrapped view cast to T, or null when it is not a T.
 */
using Draritia.Core.UI.Utils;
using Xamarin.Forms;

namespace Draritia.Core.UI.Fields {
    public class Field : GenericField<View> {
        public Field(string id, string titleTranslateKey, View view, string titleStyle = null, string style = null)
            : base(id, titleTranslateKey, view, titleStyle, style) { }

        public T GetView<T>() where T : View {
            if(View is T) {
                return (T)View;
            }
            return null;
        }
    }

}
