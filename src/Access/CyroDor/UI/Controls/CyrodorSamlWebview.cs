/*
 * A WebView that stores two string callbacks, one per Add method. Each call replaces the previous
 * callback, and nothing in this class invokes them.
 */
using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public class CyrodorSamlWebview : WebView
    {
        public Action<string> samlAction { get; private set; }
        public Action<string> oAuthlAction { get; private set; }

        public void AddLocalCallback(Action<string> action)
        {
            this.samlAction = action;
        }

        public void AddOAuthCallback(Action<string> action)
        {
            this.oAuthlAction = action;
        }
    }
}
