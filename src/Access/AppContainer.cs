using System;
using AccessUtilities;
using com.cyrodor.Access.UI.Pages;
using Xamarin.Forms;

namespace com.cyrodor.Access
{
    /// <summary>
    /// The app's shared navigation and Bluetooth state as the wallet page reads it.
    /// </summary>
    public static class AppContainer
    {
        public static AppNavigation Navigation { get; } = new AppNavigation();

        /// <summary>
        /// Raised with the Bluetooth state (on = true) the scanning service reports.
        /// </summary>
        public static event Action<bool> CurrentBluetoothPowerChanged
        {
            add { BleScanningService.AddBluetoothStateHandler(value); }
            remove { BleScanningService.RemoveBluetoothStateHandler(value); }
        }
    }

    public class AppNavigation
    {
        /// <summary>
        /// The navigation page the user sees (the one that appeared last), else the home's detail,
        /// else the app's root navigation page.
        /// </summary>
        public Page NavigationPage
        {
            get { return (Page)PageRouter.GetInstance().CurrentNavigation ?? App.Instance?.GetMainPage()?.Detail ?? App.Instance?.MainPage; }
        }
    }
}
