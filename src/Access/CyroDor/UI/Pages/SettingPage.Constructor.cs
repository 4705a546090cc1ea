using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages {
	/// <summary>
	/// The settings page's constructor (used by the side menu): it sets the members
	/// SettingPage.xaml.cs reads before they are set: the stored configuration, the picker lists,
	/// the location check command and, for a page that is not the admin's, the Bluetooth handler
	/// its finalizer removes.
	/// </summary>
	public partial class SettingPage {
		public SettingPage(bool isAdmin = false) {
			IsAdmin = isAdmin;
			initConfig = Configuration.Get();
			BindingContext = this;

			creatOrientationPickerValues();
			createAccessSettingValues();
			createDebugValues();
			CheckLocationCommand = new Command(async () => await doCheckLocation());

			if (!isAdmin) {
				RegisterBluetoothHandler();
			}

			iFinishedInit = true;
		}
	}
}

namespace AccessUtilities {
	using com.cyrodor.Access.CyroDor.UI.Pages;
	using Platform;

	/// <summary>
	/// The settings page's side of the wallet settings (SettingPage calls it WalletSettingsHelper).
	/// </summary>
	public static partial class WalletSettingHelper {
		/// <summary>
		/// Shows on the page which wallet settings the organisation lets the active user edit (the
		/// stored wallet setting merged as doLogicWalletSetting does; the defaults with no user).
		/// </summary>
		public static void Bind(SettingPage page) {
			var user = ManagerRegistry.Users.GetActiveUser(false);
			if (user == null) return;

			var setting = doLogicWalletSetting(user.ID, null);
			page.IsLeashingPowerEditAble = setting.IsLeashingPowerEditAble;
			page.IsAutoStartNearSensorEditAble = setting.IsAutoStartWalletNearSensorEditAble;
			page.IsAllowUpdateUniversalBinding = setting.IsAddUniversalCredentialEditAble;
		}

		/// <summary>
		/// True when the stored credentials allow scanning (doCheckAutoAuthMode).
		/// </summary>
		public static bool IsScanningEnable() {
			var mode = doCheckAutoAuthMode();
			return mode == com.cyrodor.Access.Models.AutoAuthMode.Scanning || mode == com.cyrodor.Access.Models.AutoAuthMode.LeashingAndScanning;
		}
	}
}
