/*
 * Gives the core Editor control the same extra handling on Android. When it is attached, the
 * editor, its native view and the context go to ExtendRenderer's Bound, Text and Icon helpers, and
 * each later property change is passed on by name to the matching changed helpers.
 */
using System.ComponentModel;
using Draritia.Core.Android.UI.Utils;
using CoreEditor = Draritia.Core.UI.Controls.Editor;
using FormsEditor = Xamarin.Forms.Editor;

namespace Draritia.Core.Android.UI.Controls
{
    public class EditorRenderer : Xamarin.Forms.Platform.Android.EditorRenderer
    {
        ///<inheritdoc/>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<FormsEditor> e)
        {
            base.OnElementChanged(e);

            if (Control != null && e.NewElement != null)
            {
                // Only core Editor elements get the extras; a plain Forms Editor keeps the base
                // rendering.
                if (e.NewElement is CoreEditor editor)
                {
                    ExtendRenderer.Bound(editor, Control, Context);
                    // The editor is passed typed as TextExtendProperty, which fixes the parameter
                    // type this Text call binds to.
                    ExtendRenderer.Text(editor as Draritia.Core.UI.Properties.TextExtendProperty, Control, Context);
                    ExtendRenderer.Icon(editor, Control, Context);
                }
            }
        }

        ///<inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (sender is CoreEditor editor)
            {
                var propName = e.PropertyName;
                ExtendRenderer.BoundPropertyChanged(propName, editor, Control, Context);
                ExtendRenderer.TextPropertyChanged(propName, editor as Draritia.Core.UI.Properties.TextExtendProperty, Control, Context);
                ExtendRenderer.IconPropertyChanged(propName, editor, Control, Context);
            }
        }
    }
}
