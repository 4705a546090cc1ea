using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    /// <summary>
    /// Makes any view tappable: each tap calls the action with the tapped view.
    /// </summary>
    public static class TapExtensions
    {
        public static void AddTap(this View view, Action<View> onTap)
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => onTap(view);
            view.GestureRecognizers.Add(tap);
        }
    }
}
