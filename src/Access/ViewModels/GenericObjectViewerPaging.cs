using System;

namespace com.cyrodor.Access.ViewModels
{

    /// <summary>
    /// Tracks paging state: startIndex is the next offset, and previousFetchedItem is the size of
    /// the last page, with -1 meaning nothing has been fetched yet.
    /// </summary>
    public class GenericObjectViewerPaging
    {
        protected const int limitItem = 10;
        private int previousFetchedItem { get; set; } = -1;
        protected int startIndex { get; private set; } = 0;

        protected internal EventHandler<ViewPagingRequestEvent> onPagingRequestEvent; //gọi pagingRequest
        protected internal EventHandler<ViewPagingResponseEvent> onPagingResponseEvent; //trả pagingResponse
        public void clearCountItemsFetched() { startIndex = 0; previousFetchedItem = -1; }
        public (int, int) getItemCountFetched() { return (startIndex, previousFetchedItem); }
        public void setItemCountFetched((int, int) itemCountFetched) { startIndex = itemCountFetched.Item1; previousFetchedItem = itemCountFetched.Item2; }

        public bool isCanLoadMore()
        {
            // More can load before any fetch, or while the last page was full (at least 10 items).
            return previousFetchedItem >= limitItem || previousFetchedItem == -1;
        }

        /// <summary>
        /// Counts a fetched page: the next request starts after it, and its size decides whether
        /// more can load.
        /// </summary>
        protected void doCountItemsFetched<T>(System.Collections.Generic.ICollection<T> items)
        {
            previousFetchedItem = items?.Count ?? 0;
            startIndex += previousFetchedItem;
        }

        // The online/offline paging the profile pages use (CyroDor SensorProfileViewerPaging).
        // Online, a page comes from the server; offline (no connection, or a server page that
        // failed) it comes from the list already held.

        /// <summary>
        /// The rows of one page.
        /// </summary>
        protected int nbRowsInGrid => limitItem;

        private bool onlineMode = true;

        protected bool isOnlineMode() { return onlineMode; }

        protected void isOnlineMode(bool value) { onlineMode = value; }

        /// <summary>
        /// Follows the device's connection: without one the paging goes offline, and once it is
        /// back the next page is asked of the server again.
        /// </summary>
        protected async System.Threading.Tasks.Task checkForchangingModeAsync()
        {
            isOnlineMode(await Plugin.Connectivity.CrossConnectivity.Current.CheckInternet());
        }

        /// <summary>
        /// Counts a page of limit rows. Before a fetch (isBeforeFetch) the page is marked as
        /// pending with no rows, so an empty or offline page ends the loading (isCanLoadMore);
        /// after a server page came back it counts as a full page, so the next one follows it.
        /// Whether the server's page may be taken: the device is still connected.
        /// </summary>
        protected async System.Threading.Tasks.Task<bool> manageDataFetchedWithLimit(int limit, bool isBeforeFetch = false)
        {
            if (isBeforeFetch)
            {
                previousFetchedItem = 0;
            }
            else
            {
                previousFetchedItem = limit;
                startIndex += limit;
            }
            return await Plugin.Connectivity.CrossConnectivity.Current.CheckInternet();
        }

        /// <summary>
        /// Whether a single item (by its key) may be asked of the server: the device is connected.
        /// </summary>
        protected System.Threading.Tasks.Task<bool> manageDataFetched(long key)
        {
            return Plugin.Connectivity.CrossConnectivity.Current.CheckInternet();
        }

        // The cursor paging of the Wi-Fi profile list (WifiSection, WifiProfileViewerPaging):
        // the key of the last profile fetched, the number of all profiles (0 until the first page
        // told it), the page size, and a placeholder row while more pages remain.
        public long LastWifiProfileID { get; set; }
        public int Total { get; set; }
        public int CountPaging => limitItem;
        public System.Collections.Generic.IList<string> Response { get; set; }

        /// <summary>
        /// More can be fetched while the total is not known yet or fewer items than it were fetched.
        /// </summary>
        public bool HasMoreItem()
        {
            return Total == 0 || startIndex < Total;
        }

        /// <summary>
        /// Tells the picker that a further page was added to its list.
        /// </summary>
        public void AppendItemFinished<T>(System.Collections.Generic.IList<T> items)
        {
            onPagingResponseEvent?.Invoke(this, ViewPagingResponseEvent.LoadMoreDone);
        }
    }
}
