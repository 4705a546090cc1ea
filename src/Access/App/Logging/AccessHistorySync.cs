/*
 * Starts background synchronization of access history, using one lazily created instance. There
 * are two kinds of sync: one for a license and access pair, and one for a user over a tick range
 * with paging. Each public method packs its arguments, the caller's callback and its own method
 * name into a closure object. It then hands the closure's StartAsync to RunGuardedAsync, together
 * with that callback and name. EventMapper turns one access report into a wallet event and uses
 * its building access list to choose the display name.
 */
using System.Linq;

namespace App.Logging {
	public partial class AccessHistorySync : global::App.Access.SecureWalletBase {
		/// <summary>
		/// Created on the first GetInstance call and returned by every later call.
		/// </summary>
		private static AccessHistorySync instance;
		private AccessHistorySync() {
			scopeName = GetType().Name;
		}
		public static AccessHistorySync GetInstance() {
			if (instance == null) {
				instance = new AccessHistorySync();
			}
			return instance;
		}
		public void SyncAccessEvents(long licenseId, long accessId, System.Action<string> callback) {
			EventSyncClosure closure = new EventSyncClosure();
			closure.owner = this;
			closure.callback = callback;
			closure.licenseId = licenseId;
			closure.accessId = accessId;
			// The name is captured in the calling method, so RunGuardedAsync receives
			// SyncAccessEvents rather than the name of the async method that does the work.
			closure.methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			RunGuardedAsync(closure.StartAsync, closure.callback, closure.methodName, false, false);
		}
		public void SyncUserAccessEvents(com.cyrodor.Access.Models.User user, long fromTicks, long toTicks, int pageIndex, int pageSize, System.Action<string> callback) {
			UserEventSyncClosure closure = new UserEventSyncClosure();
			closure.owner = this;
			closure.callback = callback;
			closure.user = user;
			closure.fromTicks = fromTicks;
			closure.toTicks = toTicks;
			closure.pageIndex = pageIndex;
			closure.pageSize = pageSize;
			closure.methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			RunGuardedAsync(closure.StartAsync, closure.callback, closure.methodName, false, false);
		}
		private sealed class EventMapper {
			public string eventType;

			public System.Collections.Generic.IList<com.cyrodor.Access.Models.BuildingAccess> buildingAccesses;

			internal com.cyrodor.wallet.sdk.lib.Models.Event ToEvent(com.cyrodor.Access.Models.AccessReport report) {
				// The report's BuildingAccessID is matched against the list, and no match gives
				// null.
				com.cyrodor.Access.Models.BuildingAccess buildingAccess = buildingAccesses.Where((com.cyrodor.Access.Models.BuildingAccess ba) => ba.ID == report.BuildingAccessID).FirstOrDefault();
				com.cyrodor.wallet.sdk.lib.Models.Event eve = new com.cyrodor.wallet.sdk.lib.Models.Event {
					ID = report.ID
				};
				long javaTicks = report.Timestamp;
				// The report time is in Java ticks. It is converted, shifted to local time and
				// formatted, while TimestampAsTicks keeps the raw value.
				System.DateTime timeStamp = Cyteno.Core.Extensions.DateTimes.FromJavaTicks(javaTicks);
				timeStamp = timeStamp.ToLocalTime();
				eve.Timestamp = timeStamp.ToString(global::Resources.StringTable.GetString173());
				eve.TimestampAsTicks = report.Timestamp;
				eve.ReaderName = report.Notes.ReaderName;
				eve.Response = report.Response;
				eve.Status = report.Status;
				eve.Request = report.Request;
				// A report ID of zero or above selects one sending status and a negative ID
				// selects the other, so ID 0 takes the first and ID -1 the second.
				eve.SendingStatus = ((report.ID >= 0) ? global::Resources.StringTable.GetString174() : global::Resources.StringTable.GetString175());
				eve.Action = report.Notes.Action;
				// A non-empty building access name wins, and a missing match or empty name falls
				// back to Notes.UserName.
				eve.Username = ((buildingAccess != null && !string.IsNullOrEmpty(buildingAccess.Name)) ? buildingAccess.Name : report.Notes.UserName);
				eve.Location = report.Notes.Location;
				eve.Type = eventType;
				eve.SensorType = report.SensorType;
				eve.AppVersion = report.AppVersion;
				return eve;
			}
		}
		private sealed partial class EventSyncClosure {
			public AccessHistorySync owner;
			public System.Action<string> callback;
			public string methodName;
			public long licenseId;
			public long accessId;
		}
		private sealed partial class UserEventSyncClosure {
			public AccessHistorySync owner;
			public System.Action<string> callback;
			public string methodName;
			public com.cyrodor.Access.Models.User user;
			public long fromTicks;
			public long toTicks;
			public int pageIndex;
			public int pageSize;
		}
	}
}
