using System;
using System.Threading.Tasks;

namespace com.cyrodor.Access.Droid.UI.Pages
{
    /// <summary>
    /// Tells the host activity when a page renderer has themed an app page, so the app's theme can
    /// be applied.
    /// </summary>
    public static class AppCenterPage
    {
        public static event Func<Task> ThemAppPageRendererCallBack;

        public static Task OnThemAppPageRendered()
        {
            var callBack = ThemAppPageRendererCallBack;
            return callBack != null ? callBack() : Task.CompletedTask;
        }
    }
}
