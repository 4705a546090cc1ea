/*
 * Drives an event log screen: it loads access reports kept on the device and, unless LogFromLocal
 * is set, pages of transactions from the server, and turns both into EventLogCellViewModel rows
 * held in EventLogItems. InitPageData fills the time filters and shows the local logs. Refresh
 * reloads from the chosen source, and LoadMore appends the next server page when CanLoadMore
 * allows it. Background work runs through RunnerHelper, and the bound properties are written back
 * inside NotifyOnMainThread. TotalFoundItem and IsLoadingMore are the shared state that gates
 * paging, and JobSyncLog pushes the local logs to the server before refreshing.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.ViewModels
{
    using ActionAccessReport = Func<AccessReport, bool>;
    using FuncEventLogCellViewModel = Func<EventLogCellViewModel, bool>;
    public partial class EventLogViewModel : BaseViewModel
    {
        /// <summary>
        /// Kiểm tra xem có đang lấy log của local ko?
        /// </summary>
        public bool LogFromLocal { get; set; }
        /// <summary>
        /// Page size that FetchLog asks of the server on each request.
        /// </summary>
        private const int ITEM_PER_PAGE = 50;
        #region UI Field
        private string _syncSwitchLabel;
        private IList<TimeRangeOption> _dateTimeFilter;

        public bool IsLoadingMore
        {
            get => _isLoadingMore; set
            {
                _isLoadingMore = value;
                NotifyPropertyChanged(nameof(IsLoadingMore));
            }
        }
        /// <summary>
        /// True while a server page is being appended; CanLoadMore reads it so that the same scroll
        /// position does not request a second page.
        /// </summary>
        private bool _isLoadingMore;

        public string SyncSwitchLabel
        {
            get => _syncSwitchLabel; set
            {
                _syncSwitchLabel = value;
                NotifyPropertyChanged(nameof(SyncSwitchLabel));
            }
        }

        /// <summary>
        /// Flat list of rows for the current source; LoadMore appends to it in place, and its Count
        /// is the offset of the next server page.
        /// </summary>
        private IList<EventLogCellViewModel> eventLogItems;
        public IList<EventLogCellViewModel> EventLogItems
        {
            get => eventLogItems;
            set
            {
                if (eventLogItems != value)
                {
                    eventLogItems = value;
                    NotifyPropertyChanged(nameof(EventLogItems));
                }
            }
        }

        /// <summary>
        /// The rows grouped by date for the list view, built by GroupItems.
        /// </summary>
        private IList<NamingCollection<EventLogCellViewModel>> eventLogItemsToDisplay;
        public IList<NamingCollection<EventLogCellViewModel>> EventLogItemsToDisplay
        {
            get => eventLogItemsToDisplay;
            set
            {
                if (eventLogItemsToDisplay != value)
                {
                    eventLogItemsToDisplay = value;
                    NotifyPropertyChanged(nameof(EventLogItemsToDisplay));
                }
            }
        }
        private bool shownNoData;
        public bool ShownNoData
        {
            get => shownNoData; set
            {
                if (!object.Equals(shownNoData, value))
                {
                    shownNoData = value;
                    NotifyPropertyChanged(nameof(ShownNoData));
                }
            }
        }

        public ICommand RefreshCommand { get; private set; }

        private string keyword;
        public string KeyWord { get => keyword; set { if (!string.Equals(keyword, value)) { keyword = value; NotifyPropertyChanged(nameof(KeyWord)); } } }

        private string pendingLogNote;
        public string PendingLogNote { get => pendingLogNote; set { if (!string.Equals(pendingLogNote, value)) { pendingLogNote = value; NotifyPropertyChanged(nameof(PendingLogNote)); } } }

        private DateTime fromDate;
        public DateTime FromDate
        {
            get => fromDate; set
            {
                if (fromDate != value)
                {
                    fromDate = value;
                }
            }
        }

        private DateTime toDate;
        public DateTime ToDate
        {
            get => toDate; set
            {
                if (toDate != value)
                {
                    toDate = value;
                }
            }
        }

        public IList<TimeRangeOption> DateTimeFilter { get => _dateTimeFilter; set
            {
                _dateTimeFilter = value;
                NotifyPropertyChanged(nameof(DateTimeFilter));
            }
        }

        private TimeRangeOption selectedTimeOption;
        public TimeRangeOption SelectedTimeOption { get => selectedTimeOption; set { if (selectedTimeOption != value) { selectedTimeOption = value; NotifyPropertyChanged(nameof(SelectedTimeOption)); } } }

        private string timeOptionNote;
        public string TimeOptionNote { get => timeOptionNote; set { if (!string.Equals(timeOptionNote, value)) { timeOptionNote = value; NotifyPropertyChanged(nameof(TimeOptionNote)); } } }

        public BuildingAccess CurrentBuildingAccess { get => _currentBuildingAccess; set
            {
                if(_currentBuildingAccess != value)
                {
                    _currentBuildingAccess = value;
                    NotifyPropertyChanged(nameof(CurrentBuildingAccess));
                }
            }
        }

        private BuildingAccess _currentBuildingAccess;
        #endregion

        /// <summary>
        /// Builds the time range choices and shows only local logs. Each range ends where the next
        /// period begins: Today runs from midnight to midnight plus 24 hours, and Yesterday ends
        /// where Today starts.
        /// </summary>
        public void InitPageData()
        {
            var today = DateTime.Now.Date;
            var logFilters = new List<TimeRangeOption>(){
                new TimeRangeOption()
                {
                    // This first entry spans every DateTime value, so it covers all local logs
                    // whatever their date.
                    Name = TranslationData.LOCAL_EVENT_TEXT,
                    Start = DateTime.MinValue,
                    End = DateTime.MaxValue
                },
                new TimeRangeOption()
                {
                    Name = TranslationData.TODAY_TEXT,
                    Start = today,
                    End = today.AddHours(24)
                },
                new TimeRangeOption()
                {
                    Name = TranslationData.YESTERDAY_TEXT,
                    Start = today.Subtract(TimeSpan.FromDays(1)),
                    End = today
                },
                new TimeRangeOption()
                {
                    Name = TranslationData.THIS_WEEK_TEXT,
                    Start = today.StartOfWeek(DayOfWeek.Sunday),
                    End = today.StartOfWeek(DayOfWeek.Sunday).AddDays(7)
                },
                new TimeRangeOption()
                {
                    Name = TranslationData.LAST_WEEK_TEXT,
                    Start = today.StartOfWeek(DayOfWeek.Sunday).Subtract(TimeSpan.FromDays(7)),
                    End = today.StartOfWeek(DayOfWeek.Sunday)
                },
                new TimeRangeOption()
                {
                    Name = TranslationData.THIS_MONTH_TEXT,
                    Start = today.BeginDateOfMonth(),
                    End = today.EndDateOfMonth().AddHours(24)
                },
                new TimeRangeOption()
                {
                    Name = TranslationData.LAST_MONTH_TEXT,
                    Start = today.LastMonth(),
                    End = today.BeginDateOfMonth()
                },
                new TimeRangeOption()
                {
                    Name = TranslationData.SPECIFIC_TIME_TEXT,
                    Start = today.Subtract(TimeSpan.FromDays(1)),
                    End = today
                }
            };
            // Old rows are cleared at once, and the new list replaces them only when the local
            // load finishes.
            EventLogItems?.Clear();
            AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(async () =>
            {
                CancellationTokenSource cts = new CancellationTokenSource();
                var localEventLogs = await LoadLocalLog(cts.Token);
                MainThreadHelper.NotifyOnMainThread(() =>
                {
                    TimeOptionNote = SelectedTimeOption?.Name ?? "";
                    DateTimeFilter = logFilters;
                    EventLogItems = localEventLogs;
                    // The note counts the local rows; a null result shows 0.
                    PendingLogNote = string.Format(TranslationData.LP_LOCAL_ITEMS, localEventLogs?.Count ?? 0);
                    IsLoadingMore = false;
                });
            });
        }

        public void Refresh()
        {
            IsLoadingMore = false;
            EventLogItems?.Clear();
            AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(async () =>
            {
                CancellationTokenSource cts = new CancellationTokenSource();
                // Local logs load even when the server is the source, because the pending note
                // below always counts them. Cancelling the loading text cancels the shared token
                // used by both loads.
                var localLogs = await LoadingRunner.RunWithLoadingText(LoadLocalLog(cts.Token), onCancel: () => { cts.Cancel(); });
                List<EventLogCellViewModel> fetchedLogs = null;
                if (!LogFromLocal)
                {
                    fetchedLogs = await LoadingRunner.RunWithLoadingText(FetchLog(0, cts.Token), onCancel: () => { cts.Cancel(); });
                }
                MainThreadHelper.NotifyOnMainThread(() =>
                {
                    TimeOptionNote = SelectedTimeOption?.Name ?? "";
                    if (LogFromLocal)
                    {
                        EventLogItems = localLogs;
                    }
                    else
                    {
                        TotalFoundItem = fetchedLogs?.Capacity ?? 0;
                        EventLogItems = fetchedLogs;
                    }
                    PendingLogNote = string.Format(TranslationData.LP_LOCAL_ITEMS, localLogs?.Count ?? 0);
                    IsLoadingMore = false;
                });
            });
        }

        public int TotalFoundItem { get; set; } = 0;

        /// <summary>
        /// Reads every local report for the user across the timestamp range 0 to long.MaxValue,
        /// limited to the current building, or -1 when none is chosen. It passes true to
        /// convertToLogs, which FetchLog does not.
        /// </summary>
        private async Task<IList<EventLogCellViewModel>> LoadLocalLog(CancellationToken cancellationToken = default)
        {
            var localLogs = await UtilsHelper.GetLocalReport(this.GetUserIdentity().ID, 0, long.MaxValue, CurrentBuildingAccess == null ? -1 : CurrentBuildingAccess.ID);
            return convertToLogs(localLogs?.ToList(), true);
        }

        public void LoadMore()
        {
            // Set before the background work starts, so CanLoadMore returns false until this page
            // lands.
            IsLoadingMore = true;
            AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(async () =>
            {
                try
                {
                    // The current row count is the server offset: with 50 rows held, this asks for
                    // the 50 items starting at index 50.
                    var newItems = await FetchLog(EventLogItems.Count);
                    MainThreadHelper.NotifyOnMainThread(() =>
                    {
                        foreach (var eventLogItem in newItems)
                        {
                            EventLogItems.Add(eventLogItem);
                        }
                    });
                }
                finally
                {
                    // Runs in finally, so paging can resume even after a failed fetch.
                    IsLoadingMore = false;
                }
            });
        }

        /// <summary>
        /// Asked for the index being shown. Returns true only in server mode, when no load is
        /// running, when the index is within the last three rows, and while fewer rows are held
        /// than TotalFoundItem. With 50 rows, index 46 gives false because 46 &lt; 47; index 47
        /// goes on to compare 50 with TotalFoundItem.
        /// </summary>
        public bool CanLoadMore(int index)
        {
            if (LogFromLocal || _isLoadingMore) return false;
            int countItems = eventLogItems?.Count ?? 0;
            if (index < (countItems - 3)) return false;
            return countItems < TotalFoundItem;
        }

        /// <summary>
        /// Follows a dotted property path by reflection, one segment per call. For
        /// "AccessReport.Timestamp" it reads AccessReport from input, then recurses on that value
        /// with "Timestamp". A missing property or a null value along the way yields null. A name
        /// that starts with a dot is looked up whole, since a dotIndex of 0 does not split it.
        /// </summary>
        private object GetRuntimeValue(object input, String propertyName)
        {
            if (input == null || propertyName.IsNullOrEmpty())
            {
                return null;
            }
            var dotIndex = propertyName.IndexOf('.');
            var key = dotIndex <= 0 ? propertyName : propertyName.Substring(0, dotIndex);
            var value = input.GetType().GetProperties().FirstOrDefault(arg => key.Equals(arg.Name))?.GetValue(input);
            if (dotIndex > 0)
            {
                value = GetRuntimeValue(value, propertyName.Substring(dotIndex + 1));
            }
            return value;
        }

        private async Task<List<EventLogCellViewModel>> FetchLog(int fromIndex = 0, CancellationToken cancellationToken = default)
        {
            var accessReports = (await AccessReportApi.Server.GetTransactions(this.GetUserIdentity().ID, fromIndex, ITEM_PER_PAGE,CurrentBuildingAccess?.ID??-1));
            // If fromIndex is 50 and 50 reports come back, this gives 100. That value becomes
            // TotalFoundItem only when it reaches the held rows plus PendingLogCount.
            int itemsDisplayed = fromIndex + (accessReports?.Count ?? 0);
            if (itemsDisplayed >= ((eventLogItems?.Count ?? 0) + PendingLogCount))
            {
                TotalFoundItem = itemsDisplayed;
            }
            return convertToLogs(accessReports);
        }

        private void PendLog_Refresh()
        {
            Refresh();
        }

        /// <summary>
        /// Pushes the user's local logs to the server. On failure it shows a warning and leaves the
        /// list unchanged; otherwise it reloads the list through Refresh.
        /// </summary>
        private async Task JobSyncLog()
        {
            bool success = await AccessReportApi.Server.SyncLogToServer(this.GetUserIdentity().ID);
            if (!success)
            {
                App.ShowMessage(TranslationData.SYNC_LOG_SWITCH_WARN);
                return;
            }
            Refresh();
        }
    }

    /// <summary>
    /// One choice in the time filter: a Start and End pair with a display name. IsCurrentSelected
    /// raises a notification so the view can mark the chosen entry.
    /// </summary>
    public class TimeRangeOption : BaseViewModel
    {
        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public string Name { get; set; }

        private bool _isCurrentSelected;

        public bool IsCurrentSelected
        {
            get => _isCurrentSelected; set
            {
                _isCurrentSelected = value;
                NotifyPropertyChanged(nameof(IsCurrentSelected));
            }
        }
    }
}
