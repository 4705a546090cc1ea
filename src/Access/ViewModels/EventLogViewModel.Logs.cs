using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.ViewModels
{
    /// <summary>
    /// The members of the event log view model that its other pieces call: whose log is shown,
    /// the conversion of access reports into rows, and the count of rows still pending on the
    /// device.
    /// </summary>
    public partial class EventLogViewModel
    {
        // The signed-in user, whose access history the page shows.
        private User GetUserIdentity()
        {
            return ActivedUser;
        }

        /// <summary>
        /// One row per report, in the order given; reports kept on the device are marked local.
        /// </summary>
        private List<EventLogCellViewModel> convertToLogs(IList<AccessReport> reports, bool localLog = false)
        {
            var rows = new List<EventLogCellViewModel>();
            if (reports == null) return rows;
            foreach (var report in reports)
            {
                rows.Add(new EventLogCellViewModel(report, localLog ? LogItem.ItemType.local : LogItem.ItemType.normal));
            }
            return rows;
        }

        // The rows on the list that are still kept on the device, not yet sent.
        private int PendingLogCount => eventLogItems?.Count(item => item.Type == LogItem.ItemType.local) ?? 0;
    }
}
