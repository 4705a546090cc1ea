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
    }
}
