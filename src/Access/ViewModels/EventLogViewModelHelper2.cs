/*
 * Filters and groups the event log rows for display. LogFilter first shows every row grouped,
 * then, for non-null search text, shows only the rows whose lower-cased SummarySearch contains
 * that text. GroupItems sorts the rows newest first and splits them into NamingCollection groups
 * named by the date of each timestamp.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.authV2;
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.Extensions;
using System;
using com.cyrodor.Access.ViewModels;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.ViewModels
{
    using ActionAccessReport = Func<AccessReport, bool>;
    using FuncEventLogCellViewModel = Func<EventLogCellViewModel, bool>;
    partial class EventLogViewModel
    {
        public void LogFilter(string searchText)
        {
            // Shows all rows first, so a null search text resets the view.
            MainThreadHelper.NotifyOnMainThread(() => EventLogItemsToDisplay = GroupItems(EventLogItems));
            if (searchText == null) return;

            var allItems = EventLogItems;
            var logItems = new ObservableCollection<EventLogCellViewModel>(allItems.Where(x => x.SummarySearch.ToLower().Contains(searchText)));

            MainThreadHelper.NotifyOnMainThread(() =>
            {
                EventLogItemsToDisplay = GroupItems(logItems);
                // GroupItems replaces EventLogItems with whatever it groups, so the full list is
                // put back after the filtered rows are grouped.
                EventLogItems = allItems;
            });
        }

        public IList<NamingCollection<EventLogCellViewModel>> GroupItems(IList<EventLogCellViewModel> logItemBindings)
        {
            EventLogItems = logItemBindings;

            IOrderedEnumerable<EventLogCellViewModel> logItems;
            // With no rows, a single placeholder with ID -1 is grouped and ShownNoData is raised,
            // so the list still gets one group.
            if ((logItemBindings?.Count ?? 0) <= 0)
            {
                logItems = new List<EventLogCellViewModel>() {
                    new EventLogCellViewModel(){AccessReport = new AccessReport(new TimestampIdentity(){ID = -1})}
                }.OrderByDescending(i => i.AccessReport.Timestamp);
                ShownNoData = true;
            }
            else
            {
                logItems = logItemBindings
                    .OrderByDescending(i => i.AccessReport.Timestamp);
            }

            List<NamingCollection<EventLogCellViewModel>> logItemGroups = new List<NamingCollection<EventLogCellViewModel>>();
            // Items arrive newest first, so groups are created in descending date order. Rows from
            // two days give two groups, with the later day first. Each row finds its group by a
            // linear search on the group name.
            foreach (var logItem in logItems)
            {
                var groupName = UtilsHelper.GetDateFromLong(logItem.AccessReport.Timestamp);
                var group = logItemGroups.FirstOrDefault(group => group.GroupName == groupName);
                if (group == null)
                {
                    group = new NamingCollection<EventLogCellViewModel>(groupName);
                    logItemGroups.Add(group);
                }
                group.Add(logItem);
            }

            return logItemGroups;
        }
    }
}
