using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Logging {
	public partial class AccessHistorySync {
		/// <summary>
		/// The access reports of the active user for one building access, as SDK events.
		/// </summary>
		private sealed partial class EventSyncClosure {
			internal async Task StartAsync() {
				com.cyrodor.Access.Models.User user = SyncService.GetUserManager().GetActiveUser(false);
				System.Collections.Generic.IList<com.cyrodor.Access.Models.AccessReport> reports = await global::Platform.ManagerRegistry.AccessReports.FetchByUser(user, System.DateTime.MinValue, System.DateTime.Now);
				EventMapper mapper = new EventMapper {
					buildingAccesses = await SyncService.GetBuildingAccessManager().GetAllAsync()
				};
				List<com.cyrodor.wallet.sdk.lib.Models.Event> events = reports.Where((com.cyrodor.Access.Models.AccessReport report) => report.BuildingAccessID == accessId).Select(mapper.ToEvent).ToList();
				owner.ReportErrorWithOptions(new com.cyrodor.wallet.sdk.lib.Models.LazyList<com.cyrodor.wallet.sdk.lib.Models.Event>(events), callback, methodName, true);
			}
		}
		/// <summary>
		/// One page of the user's access reports in the tick range, as SDK events.
		/// </summary>
		private sealed partial class UserEventSyncClosure {
			internal async Task StartAsync() {
				System.Collections.Generic.IList<com.cyrodor.Access.Models.AccessReport> reports = await global::Platform.ManagerRegistry.AccessReports.FetchByUser(user, Cyteno.Core.Extensions.DateTimes.FromJavaTicks(fromTicks), Cyteno.Core.Extensions.DateTimes.FromJavaTicks(toTicks));
				EventMapper mapper = new EventMapper {
					buildingAccesses = await SyncService.GetBuildingAccessManager().GetAllAsync()
				};
				List<com.cyrodor.wallet.sdk.lib.Models.Event> events = reports.Skip(pageIndex).Take(pageSize).Select(mapper.ToEvent).ToList();
				owner.ReportErrorWithOptions(new com.cyrodor.wallet.sdk.lib.Models.LazyList<com.cyrodor.wallet.sdk.lib.Models.Event>(events), callback, methodName, true);
			}
		}
	}
}
