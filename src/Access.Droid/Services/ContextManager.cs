/*
 * Keeps the latest Android ActionMode in static state, shared by every instance, to report an open
 * context menu or finish it.
 */
using Android.App;
using Android.Views;
using Cyteno.Core.Android;
using Platform;

namespace com.cyrodor.Access.Droid.Services
{
    public class ContextManager : IContextMenuService
    {
        public static ActionMode LastActionMode { get; set; }

        public void CloseLastContextMenu()
        {
            if (LastActionMode != null)
                LastActionMode.Finish();
        }

        public bool IsContextMenuOpen()
        {
            // Open here means only that some mode is stored.
            return LastActionMode != null;
        }
    }
}
