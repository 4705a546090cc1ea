/*
 * Android table view renderer for the core TableView type. On attach, it passes the element, the
 * native view and the context to ExtendRenderer.Bound, and it sends every property change by name
 * to ExtendRenderer.BoundPropertyChanged. Other table views keep the base behaviour.
 */
using System.ComponentModel;
using Android.Content;
using Draritia.Core.Android.UI.Utils;
using Cyteno.Core.Utils;
using CoreTableView = Draritia.Core.UI.Controls.TableView;
using FormsTableView = Xamarin.Forms.TableView;

namespace Draritia.Core.Android.UI.Controls
{
    public class TableViewRenderer : Xamarin.Forms.Platform.Android.TableViewRenderer
    {
        ///<inheritdoc/>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<FormsTableView> e)
        {
            base.OnElementChanged(e);

            // Control exists only after the base call, and NewElement is null on detach, so both
            // checks gate the helper.
            if (Control != null && e.NewElement != null)
            {
                if (e.NewElement is CoreTableView tableView)
                {
                    ExtendRenderer.Bound(tableView, Control, Context);
                }
            }
        }

        ///<inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (sender is CoreTableView tableView)
            {
                ExtendRenderer.BoundPropertyChanged(e.PropertyName, tableView, Control, Context);
            }
        }
    }
}
