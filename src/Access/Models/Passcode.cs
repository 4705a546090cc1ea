/*
 * Keeps passcode configuration as a single shared instance whose properties hold no fields. Each
 * getter and setter reads or writes LocalSettings directly, under a key built from the
 * "Configuration.Passcode" prefix and the property's name. Get creates the instance lazily under a
 * lock and moves old-format stored settings to the new format. RenewTimeout and MustValidateAgain
 * work together on a stored expiry measured in DateTime ticks.
 */
using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.Models {
	public class Passcode : BindableObject {

		#region Constructor
		/// <summary>
		/// The constructor is private, so Get is the only way to obtain an instance.
		/// </summary>
		private Passcode(){
		}

		private static string buildPassCodePrefixKey(){
			return "Configuration.Passcode";
		}

		/// <summary>
		/// Removes both the old and the new stored values under the prefix, then drops the
		/// instance. The next Get therefore builds a new object and runs the migration check again.
		/// It holds Locker so it cannot interleave with creation inside Get.
		/// </summary>
		public void Clear(){
			lock (Locker) {
				LocalSettings.Get (true).Clear (iInstance, buildPassCodePrefixKey (), SettingType.Both);
				iInstance = null;
			}
		}

		#endregion

		#region Internals
		private static string Key (string field) {
			return LocalSettings.Get (true).Key (buildPassCodePrefixKey (), field);
		}
		#endregion

		#region getInstance

		/// <summary>
		/// Uses double-checked locking, so only the first caller pays for the lock. When an
		/// old-format Secret exists, every value is rewritten and the old settings are cleared only
		/// once a new-format Secret is present. Otherwise new storing is switched on before the
		/// rewrite, so the values are written to the new store.
		/// </summary>
		public static Passcode Get (){
			if (iInstance == null) {
				lock (Locker) {
					if (iInstance == null) {
						iInstance = new Passcode ();
						// Only the Secret key is checked to decide whether migration is needed.
						var encSecret = Key (nameof (Passcode.Secret));

						if (LocalSettings.Get (true).ExistOldSetting (encSecret)) {
							//exist old version; need migration
							//reapply the latest original setting
							reApplyPasscodeSetting ();
							if (LocalSettings.Get (true).ExistNewSetting (encSecret)) {
								//new settings exist
								LocalSettings.Get (true).Clear (iInstance, buildPassCodePrefixKey (), SettingType.Old);
								LocalSettings.Get (true).UseNewSettingStoring = true;
							}
						} else {
							LocalSettings.Get (true).UseNewSettingStoring = true;
							//save whatever in memory to the new logic
							reApplyPasscodeSetting ();
						}
					}
				}
			}
			return iInstance;
		}

		private static void setPasscodeEnabled(bool enabled){
			iInstance.Enabled = enabled;
		}

		private static void setPasscodeInitialized(bool initialized){
			iInstance.Initialized = initialized;
		}

		private static void setPasscodeLength(int length){
			iInstance.Length = length;
		}

		private static void setPasscodeMinuteTimeout(long minuteTimeout){
			iInstance.MinuteTimeout = minuteTimeout;
		}

		private static void setPasscodeSecret(string secret){
			iInstance.Secret = secret;
		}

		private static void setPasscodeTouchIDAllowed(bool touchIDAllowed){
			iInstance.TouchIDAllowed = touchIDAllowed;
		}

		private static void setPasscodeTimeoutAfter(long timeoutAfter){
			iInstance.TimeoutAfter = timeoutAfter;
		}

		private static void setPasscodeWrongCount(int wrongCount){
			iInstance.WrongCount = wrongCount;
		}

		/// <summary>
		/// Reads each property and writes it straight back through its setter. It must run after
		/// iInstance is assigned, because every helper dereferences it.
		/// </summary>
		private static void reApplyPasscodeSetting () {
			setPasscodeEnabled (iInstance.Enabled);
			setPasscodeInitialized (iInstance.Initialized);
			setPasscodeLength (iInstance.Length);
			setPasscodeMinuteTimeout (iInstance.MinuteTimeout);
			setPasscodeSecret (iInstance.Secret);
			setPasscodeTouchIDAllowed (iInstance.TouchIDAllowed);
			setPasscodeTimeoutAfter (iInstance.TimeoutAfter);
			setPasscodeWrongCount (iInstance.WrongCount);
		}
		#endregion

		public void Backup () {
			LocalSettings.Get (true).Backup (iInstance, buildPassCodePrefixKey ());
		}

		public void Restore () {
			LocalSettings.Get (true).Restore ();
		}
	
		/// <summary>
		/// Returns true only when the passcode is both initialised and enabled and the given time
		/// is past the stored expiry. With TimeoutAfter at its default of 0, any real date requires
		/// validation.
		/// </summary>
		public bool MustValidateAgain (DateTime timeoutAfter) {
			return this.Initialized && this.Enabled && timeoutAfter.Ticks > this.TimeoutAfter;
		}
		#region publics
		/// <summary>
		/// Example: from = 10:00 with MinuteTimeout 5 stores the ticks of 10:05. A later
		/// MustValidateAgain at 10:06 then returns true, and one at 10:04 returns false.
		/// </summary>
		public void RenewTimeout(DateTime from) {
			this.TimeoutAfter = from.AddMinutes (MinuteTimeout).Ticks;
		}

		/// <summary>
		/// Each assignment writes to settings immediately. MinuteTimeout returns to 5, which
		/// matches its getter's default.
		/// </summary>
		public void Reset() {
			Enabled = false;
			Initialized = false;
			Length = 0;
			Secret = string.Empty;
			TouchIDAllowed = false;
			TimeoutAfter = 0;
			MinuteTimeout = 5;
			WrongCount = 0;
		}

		public void ChangeMinuteTiemout(long minute) {
			MinuteTimeout = minute;
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Shared by all callers. Locker guards both its creation in Get and its removal in Clear.
		/// </summary>
		private static Passcode iInstance = null;
		private static readonly object Locker = new Object ();
		#endregion

		#region Properties
		/// <summary>
		/// Because keys come from nameof, renaming any of these properties changes its storage key,
		/// and the previously stored value is no longer found.
		/// </summary>
		public bool Enabled {
			get {
				var encKey = Key(nameof(Passcode.Enabled));
				return LocalSettings.Get(true).GetValueOrDefault (encKey, false);
			}
			set {
				var encKey = Key(nameof(Passcode.Enabled));
				LocalSettings.Get(true).AddOrUpdateValue (encKey, value);
			}
		}

		public bool Initialized {
			get {
				var encKey = Key(nameof(Passcode.Initialized));
				return LocalSettings.Get(true).GetValueOrDefault (encKey, false);
			}
			set {
				var encKey = Key(nameof(Passcode.Initialized));
				LocalSettings.Get(true).AddOrUpdateValue (encKey, value);
			}
		}

		public int Length {
			get {
				var encKey = Key(nameof(Passcode.Length));
				return LocalSettings.Get(true).GetValueOrDefault (encKey, 0);
			}
			set {
				var encKey = Key(nameof(Passcode.Length));
				LocalSettings.Get(true).AddOrUpdateValue (encKey, value);
			}
		}

		/// <summary>
		/// Falls back to 5 when nothing is stored. Its setter is private, so outside code changes
		/// it through ChangeMinuteTiemout.
		/// </summary>
		public long MinuteTimeout {
			get {
				var encKey = Key(nameof(Passcode.MinuteTimeout));
				return LocalSettings.Get(true).GetValueOrDefault (encKey, 5L);
			} private set {
				var encKey = Key(nameof(Passcode.MinuteTimeout));
				LocalSettings.Get(true).AddOrUpdateValue (encKey, value);
			}
		}

		public int WrongCount {
			get {
				var encKey = Key(nameof(Passcode.WrongCount));
				return LocalSettings.Get(true).GetValueOrDefault (encKey, 0);
			}
			set {
				var encKey = Key(nameof(Passcode.WrongCount));
				LocalSettings.Get(true).AddOrUpdateValue (encKey, value);
			}
		}

		public String Secret {
			get {
				var encKey = Key(nameof(Passcode.Secret));
				return LocalSettings.Get(true).GetValueOrDefault (encKey, string.Empty);
			}
			set {
				var encKey = Key(nameof(Passcode.Secret));
				LocalSettings.Get(true).AddOrUpdateValue (encKey, value);
			}
		}

		public bool TouchIDAllowed {
			get {
				var encKey = Key(nameof(Passcode.TouchIDAllowed));
				return LocalSettings.Get(true).GetValueOrDefault (encKey, false);
			}
			set {
				var encKey = Key(nameof(Passcode.TouchIDAllowed));
				LocalSettings.Get(true).AddOrUpdateValue (encKey, value);
			}
		}

		/// <summary>
		/// Holds an expiry in DateTime ticks, or 0 when none is stored. It is written only by
		/// RenewTimeout, Reset and the migration rewrite.
		/// </summary>
		public long TimeoutAfter {
			get {
				var encKey = Key(nameof(Passcode.TimeoutAfter));
				return LocalSettings.Get(true).GetValueOrDefault (encKey, 0L);
			}
			private set {
				var encKey = Key(nameof(Passcode.TimeoutAfter));
				LocalSettings.Get(true).AddOrUpdateValue (encKey, value);
			}
		}
		#endregion
	}
}
