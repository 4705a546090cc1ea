/*
 * Pairs paging requests, load more or refresh, with responses where a refresh updates an item,
 * succeeds or fails.
 */
namespace com.cyrodor.Access.ViewModels
{
    public enum ViewPagingRequestEvent
    {
        LoadMore = 0,
        Refresh = 1,
    }

    public enum ViewPagingResponseEvent
    {
        LoadMoreDone = 0,
        RefreshUpdateItem = 1,
        RefreshSuccess = 2,
        RefreshFailure = 3,
    }
}
