/*
 * Extension helpers for lists, observable collections, dates, bytes, reflection and tasks; most of
 * the code manages a loading indicator around awaited tasks. Each RunAfterTask method calls
 * ShowLoadingAsync, which pushes an entry onto a shared stack and stamps a time. It then awaits
 * the caller's task and calls HideLoadingAsync, which pops the entry and hides the indicator only
 * once the stack is empty, after a one-second pause with no newer show or hide unless the hide is
 * forced. A cancel action passed in clears the stack, hides at once and records the task id, so a
 * later failure of that task is logged at debug level and swallowed. The plain and navigation
 * variants keep separate stacks and timestamps but share the cancelled-id list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Cyteno.Core.Services;
using Xamarin.Forms;
using Cyteno.Core.Extensions;
using System.Reflection;
using System.Net;

namespace Caching
{
    ///<summary>
    /// Extension and helper methods.
    ///</summary>
    public static class CoreExtensions
    {
        /// <summary>
        /// Calculate trimmed mean, removing the same share at both ends.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="remove"></param>
        /// <returns></returns>
        public static double TrimmedMean(this IList<Int32> items, double remove) => TrimmedMean(items, remove, remove);

        /// <summary>
        /// Calculate Average Mean
        /// </summary>
        /// <param name="items"></param>
        /// <param name="bottomRem"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        public static double TrimmedMean(this IList<Int32> items, double bottomRem, double top)
        {
            // Both shares must lie in [0, 1); a share of 1.0 would drop every element.
            if ((bottomRem < 0.0) || (bottomRem >= 1.0))
                throw new ArgumentException(StringPool.GetString00());

            if ((top < 0.0) || (top >= 1.0))
                throw new ArgumentException(StringPool.GetString01());

            // An empty list gives count 0, no loop passes and a result of 0; a null list fails
            // here when Count is read.
            var count = items.Count;

            // A sorted copy is used so the caller's list keeps its order.
            IList<int> sortedList = new List<Int32>(items.OrderBy(d => d));

            // Despite the names, the share passed as bottomRem sets how many values are cut from
            // the high end of the ascending copy, and top sets the low-end cut below. The cast
            // truncates, so 10 items at 0.15 cut (int)1.5 = 1.
            var topRemove = (Int32)(count * bottomRem);
            // With more than two items, at least one value is cut from each end even when the
            // share rounds to zero, so 3 items with shares of 0.0 average only the middle one.
            // With one or two items nothing is forced.
            if ((count > 2) && topRemove == 0)
                topRemove = 1;

            var bottomRemove = (Int32)(count * top);
            if ((count > 2) && bottomRemove == 0)
                bottomRemove = 1;

            // Example: 10 items with shares of 0.1 each give start 1 and stop 9, so sorted indexes
            // 1 to 8 are summed and divided by 8.
            var start = bottomRemove;
            var stop = count - topRemove;
            var sum = 0.0;
            var avgCount = 0;

            for (var i = start; i < stop; i++)
            {
                sum += sortedList[i];
                avgCount++;
            }

            // If the cuts meet or cross, as with 4 items at 0.6 each giving start 2 and stop 2,
            // nothing is summed and 0 is returned instead of dividing by zero.
            if (avgCount != 0)
                return sum / avgCount;

            return 0;
        }

        /// <summary>
        /// Each open loading indicator holds one entry. Entries are only pushed, popped, cleared
        /// and tested for emptiness, so the stack works as a count of outstanding loads.
        /// </summary>
        private static readonly ConcurrentStack<string> loadingNames = new ConcurrentStack<string>();
        private static readonly ConcurrentStack<string> navigationLoadingNames = new ConcurrentStack<string>();

        /// <summary>
        /// UTC ticks of the latest show or hide; a delayed hide compares its own stamp with this to
        /// learn whether something newer happened during its wait.
        /// </summary>
        private static Int64 loadingTicks = 0;
        private static Int64 navigationLoadingTicks = 0;

        /// <summary>
        /// Ids of tasks whose loading was cancelled by the user. The cancel action adds an id, and
        /// the finally block of the run that awaited that task removes it.
        /// </summary>
        private static readonly IList<int> cancelledTaskIds = new List<Int32>();

        /// <summary>
        /// Get current time for show loading.
        /// </summary>
        /// <returns></returns>
        private static Int64 GetLoadingTicks() => loadingTicks;

        /// <summary>
        /// Get current time for show loading.
        /// </summary>
        /// <returns></returns>
        private static Int64 GetNavigationLoadingTicks() => navigationLoadingTicks;

        /// <summary>
        /// Set current time for first time show loading.
        /// </summary>
        private static void SetLoadingTicks()
        {
            loadingTicks = GeoSerializationHelper.GetUtcNow().Ticks;
        }

        /// <summary>
        /// Set current time for show loading time.
        /// </summary>
        private static void SetNavigationLoadingTicks()
        {
            navigationLoadingTicks = GeoSerializationHelper.GetUtcNow().Ticks;
        }

        /// <summary>
        /// Show and Hide loading into web service request.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="task">Task</param>
        /// <param name="showLoading">Function which shows the loading dialog.</param>
        /// <param name="hideLoading">Function which hides the loading dialog.</param>
        /// <param name="action">Action run when the loading is cancelled.</param>
        /// <returns>Task as return.</returns>
        public static async Task<T> RunAfterTaskAsync<T>(this Task<T> task, Func<string, bool, Action, string, Task<bool>> showLoading, Func<Task<bool>> hideLoading,
            string loading = null, bool isModal = true, Action action = null, string barButtonActionText = null, bool forceHide = false)
        {
            if (task == null)
                throw new ArgumentNullException(StringPool.GetString44());

            try
            {
                // A task already cancelled in an earlier run is not shown again and yields
                // default(T) at once; the finally block still runs, removing the id and starting a
                // hide.
                if (cancelledTaskIds.Contains(task.Id))
                    return default(T);

                // The cancel action is built only when the caller passes one. It force-hides and
                // clears every loading entry, records the id, then runs the caller's action on the
                // thread pool so the callback returns at once.
                await ShowLoadingAsync(showLoading, loading, isModal, action == null ? null : new Action(() =>
                {
                    HideLoadingAsync(hideLoading, true, true);
                    cancelledTaskIds.Add(task.Id);
                    Task.Run(() => action?.Invoke()).Forget();
                }), barButtonActionText);

                // Cancelling does not stop the task: this method keeps awaiting it and returns its
                // result if it succeeds, and only a failure after cancel becomes default(T).
                // ConfigureAwait(false) lets the code after this run off the calling context.
                return await task.ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                // A failure of a cancelled task is expected and only logged at debug level; any
                // other failure is logged as an error and rethrown to the caller.
                if (cancelledTaskIds.Contains(task.Id))
                {
                    Log.Debug(StringPool.GetString45(), exception.Message);
                    return default(T);
                }

                Log.Error(StringPool.GetString46(), StringPool.GetString47() + exception.ToString());
                throw exception;
            }
            finally
            {
                // HideLoadingAsync is started without awaiting, so the returned task completes
                // before the delayed hide check and the indicator can stay up for about one more
                // second.
                cancelledTaskIds.Remove(task.Id);
                HideLoadingAsync(hideLoading, forceHide, false);
            }
        }

        /// <summary>
        /// Show and Hide loading into web service request.
        /// </summary>
        /// <param name="task">Task</param>
        /// <param name="showLoading">Function which shows the loading dialog.</param>
        /// <param name="hideLoading">Function which hides the loading dialog.</param>
        /// <param name="action">Action run when the loading is cancelled.</param>
        /// <returns>Task as return.</returns>
        public static async Task RunAfterTaskAsync(this Task task, Func<string, bool, Action, string, Task<bool>> showLoading, Func<Task<bool>> hideLoading,
            string loading = null, bool isModal = true, Action action = null, string barButtonActionText = null, bool forceHide = false)
        {
            if (task == null)
                throw new ArgumentNullException(StringPool.GetString44());

            try
            {
                try
                {
                    // Same flow as the generic version, except that a cancelled task simply
                    // returns instead of yielding default(T).
                    if (cancelledTaskIds.Contains(task.Id))
                        return;

                    await ShowLoadingAsync(showLoading, loading, isModal, action == null ? null : new Action(() =>
                    {
                        HideLoadingAsync(hideLoading, true, true);
                        cancelledTaskIds.Add(task.Id);
                        Task.Run(() => action?.Invoke()).Forget();
                    }), barButtonActionText);

                    await task.ConfigureAwait(false);
                }
                catch (Exception exception)
                {
                    // A failure of a cancelled task ends here with only the debug log, so the
                    // caller sees the run complete normally.
                    if (cancelledTaskIds.Contains(task.Id))
                        Log.Debug(StringPool.GetString45(), exception.Message);
                    else
                    {
                        Log.Error(StringPool.GetString46(), StringPool.GetString47() + exception.ToString());
                        throw exception;
                    }
                }
            }
            finally
            {
                // Runs on early return, success and failure alike; the hide is started but not
                // awaited.
                cancelledTaskIds.Remove(task.Id);
                HideLoadingAsync(hideLoading, forceHide, false);
            }
        }

        /// <summary>
        /// Show and Hide loading with navigation into web service request.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="task">Task</param>
        /// <param name="showLoading">Function which shows the loading dialog.</param>
        /// <param name="hideLoading">Function which hides the loading dialog.</param>
        /// <param name="action">Action run when the loading is cancelled.</param>
        /// <returns>Task as return.</returns>
        public static async Task<T> RunAfterTaskWithNavigationAsync<T>(this Task<T> task, Func<INavigation, string, string, bool, Action, string, Task<bool>> showLoading, Func<INavigation, Task<bool>> hideLoading, INavigation navigation,
            string loading = null, string message = null, bool isModal = true, Action action = null, string barButtonActionText = null, bool forceHide = false)
        {
            if (task == null)
                throw new ArgumentNullException(StringPool.GetString44());

            try
            {
                // Same flow as RunAfterTaskAsync<T>, but showing and hiding go through the
                // navigation callbacks and the separate navigation stack and timestamp.
                if (cancelledTaskIds.Contains(task.Id))
                    return default(T);

                await ShowLoadingAsync(showLoading, navigation, loading, message, isModal, action == null ? null : new Action(() =>
                {
                    // This forced hide clears only the navigation stack; entries on the plain
                    // stack are left alone.
                    HideLoadingAsync(hideLoading, navigation, true, true);
                    cancelledTaskIds.Add(task.Id);
                    Task.Run(() => action?.Invoke()).Forget();
                }), barButtonActionText);

                return await task.ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                if (cancelledTaskIds.Contains(task.Id))
                {
                    Log.Debug(StringPool.GetString45(), exception.Message);
                    return default(T);
                }

                Log.Error(StringPool.GetString48(), StringPool.GetString47() + exception.ToString());
                throw exception;
            }
            finally
            {
                cancelledTaskIds.Remove(task.Id);
                HideLoadingAsync(hideLoading, navigation, forceHide, false);
            }
        }

        /// <summary>
        /// Show and Hide loading with navigation into web service request.
        /// </summary>
        /// <param name="task">Task</param>
        /// <param name="showLoading">Function which shows the loading dialog.</param>
        /// <param name="hideLoading">Function which hides the loading dialog.</param>
        /// <param name="action">Action run when the loading is cancelled.</param>
        /// <returns>Task as return.</returns>
        public static async Task RunAfterTaskWithNavigationAsync(this Task task, Func<INavigation, string, string, bool, Action, string, Task<bool>> showLoading, Func<INavigation, Task<bool>> hideLoading, INavigation navigation,
            string loading = null, string message = null, bool isModal = true, Action action = null, string barButtonActionText = null, bool forceHide = false)
        {
            if (task == null)
                throw new ArgumentNullException(StringPool.GetString44());

            try
            {
                try
                {
                    // A cancelled id returns at once, and a failure after cancel is logged at
                    // debug level and swallowed.
                    if (cancelledTaskIds.Contains(task.Id))
                        return;

                    await ShowLoadingAsync(showLoading, navigation, loading, message, isModal, action == null ? null : new Action(() =>
                    {
                        HideLoadingAsync(hideLoading, navigation, true, true);
                        cancelledTaskIds.Add(task.Id);
                        Task.Run(() => action?.Invoke()).Forget();
                    }), barButtonActionText);

                    await task.ConfigureAwait(false);
                }
                catch (Exception exception)
                {
                    if (cancelledTaskIds.Contains(task.Id))
                        Log.Debug(StringPool.GetString45(), exception.Message);
                    else
                    {
                        Log.Error(StringPool.GetString48(), StringPool.GetString47() + exception.ToString());
                        throw exception;
                    }
                }
            }
            finally
            {
                cancelledTaskIds.Remove(task.Id);
                HideLoadingAsync(hideLoading, navigation, forceHide, false);
            }
        }

        private static async Task ShowLoadingAsync(Func<string, bool, Action, string, Task<bool>> showLoading, string loading = null, bool isModal = true, Action action = null,
            string barButtonActionText = null)
        {
            // The default text is used only for the stack entry. showLoading receives the caller's
            // loading value unchanged, so it may get null or an empty string.
            var isDefaultMessage = string.IsNullOrEmpty(loading);
            var message = isDefaultMessage ? StringPool.GetString49() : loading;
            loadingNames.Push(message);

            // Stamping here makes any hide that began its one-second wait earlier give up, because
            // that hide's stamp is now older.
            SetLoadingTicks();

            await showLoading(loading, isModal, action, barButtonActionText);
        }

        private static async Task ShowLoadingAsync(Func<INavigation, string, string, bool, Action, string, Task<bool>> showLoading, INavigation navigation, string loading = null, string message = null, bool isModal = true, Action action = null,
            string barButtonActionText = null)
        {
            // The entry joins loading and message with a separator; as with the plain stack, only
            // the number of entries matters to the hide logic.
            navigationLoadingNames.Push(loading + StringPool.GetString50() + message);

            SetNavigationLoadingTicks();

            await showLoading(navigation, loading, message, isModal, action, barButtonActionText);
        }

        private static async Task HideLoadingAsync(Func<Task<bool>> hideLoading, bool forceHide = false, bool clear = false)
        {
            // A cancel clears every entry at once, while a normal finish removes one. TryPop on an
            // empty stack just returns false, so an extra hide leaves the stack empty rather than
            // failing.
            if (clear)
                loadingNames.Clear();
            else
                loadingNames.TryPop(out string s);

            // A forced hide with nothing left open hides at once. A forced hide while other loads
            // are still open falls through to the delayed path like a normal one.
            if (forceHide && loadingNames.IsEmpty)
            {
                await hideLoading();
            }
            else
            {
                // The stamp is set and the current time read after it, so this call's ticks is at
                // least the stored value. After one second the indicator is hidden only if no load
                // is open and no show or hide stamped a later time meanwhile. Example: if loads A
                // and B overlap, A finishing leaves one entry and never hides; B finishing empties
                // the stack and hides after a quiet second, unless a new show arrives first.
                SetLoadingTicks();
                var currentTime = GeoSerializationHelper.GetUtcNow();
                var ticks = currentTime.Ticks;
                await Task.Delay(1000);
                if (loadingNames.IsEmpty && ticks >= GetLoadingTicks())
                    await hideLoading();
            }
        }

        private static async Task HideLoadingAsync(Func<INavigation, Task<bool>> hideLoading, INavigation navigation, bool forceHide = false, bool clear = false)
        {
            if (clear)
                navigationLoadingNames.Clear();
            else
                navigationLoadingNames.TryPop(out string s);

            // Same rules as the plain HideLoadingAsync, applied to the navigation stack and
            // timestamp, with navigation passed to the callback.
            if (forceHide && navigationLoadingNames.IsEmpty)
            {
                await hideLoading(navigation);
            }
            else
            {
                SetNavigationLoadingTicks();
                var currentTime = GeoSerializationHelper.GetUtcNow();
                var ticks = currentTime.Ticks;
                await Task.Delay(1000);
                if (navigationLoadingNames.IsEmpty && ticks >= GetNavigationLoadingTicks())
                    await hideLoading(navigation);
            }
        }

        /// <summary>
        /// Removes a specified range of elements from the <see cref="IList{T}"/>
        /// </summary>
        public static void RemoveIndexRange<T>(this IList<T> items, Int32 index, Int32 count)
        {
            // Invalid input is ignored rather than reported: a null or empty list, a negative
            // index, a non-positive count, or a range running past the end all return without
            // change.
            if (items.IsNullOrEmpty())
                return;

            var totalCount = items.Count;

            if ((index < 0) || (count <= 0) || ((index + count) > totalCount))
                return;

            // Removing from the last index down keeps the earlier target positions in place; index
            // 2 with count 3 removes 4, then 3, then 2.
            var end = index + count - 1;

            for (var i = end; i >= index; i--)
                items.RemoveAt(i);
        }

        /// <summary>
        /// Updates observableCollection so it is same as list.
        /// The generic type should implement the Equatable interface.
        /// </summary>
        /// <returns></returns>
        public static void SynchronizeWith<TItem>(this ObservableCollection<TItem> observableCollection, IList<TItem> items, Func<TItem, TItem, bool> customEquals = null) where TItem : IEquatable<TItem>
        {
            // Null or empty items empty the collection.
            if ((items == null) || (items.Count <= 0))
            {
                observableCollection.Clear();
                return;
            }

            var needToAdd = true;
            // After step i, positions 0 to i hold items[0] to items[i]. The search starts at i
            // because earlier positions are already settled, so with duplicates each item claims a
            // different existing entry.
            for (var i = 0; i < items.Count; i++)
            {
                needToAdd = true;
                for (var j = i; j < observableCollection.Count; j++)
                {
                    // An entry matches if customEquals says so or, failing that, if Equals does;
                    // customEquals can add matches but cannot veto an Equals match.
                    if ((customEquals != null) && customEquals(observableCollection[j], items[i]))
                    {
                        if (j != i)
                            observableCollection.Move(j, i);

                        // The matched entry is replaced with the incoming instance, so the
                        // collection carries the new object even when the two were only equal.
                        observableCollection[i] = items[i];
                        needToAdd = false;
                        break;
                    }

                    if (observableCollection[j].Equals(items[i]))
                    {
                        if (j != i)
                            observableCollection.Move(j, i);

                        observableCollection[i] = items[i];
                        needToAdd = false;
                        break;
                    }
                }

                if (needToAdd)
                {
                    // Adding at the end and then moving to i has the effect of inserting at i.
                    observableCollection.Add(items[i]);
                    observableCollection.Move(observableCollection.Count - 1, i);
                }
            }

            // Anything left past items.Count matched no item and is removed from the end. Example:
            // syncing [A, B, C] with [C, A] moves C to the front giving [C, A, B], replaces A in
            // place, then removes B.
            for (var i = observableCollection.Count - 1; i >= items.Count; i--)
            {
                observableCollection.RemoveAt(i);
            }
        }

        /// <summary>
        /// Convert bytes to string
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static System.String ToByteListString(this Byte[] bytes)
        {
            // 20 is only the initial capacity; the builder grows as bytes are appended.
            var stringBuilder = new StringBuilder(20);
            stringBuilder.AppendLine(StringPool.GetString02());

            // Null and empty arrays get the same placeholder line between the header and the
            // footer.
            if ((bytes == null) || (bytes.Length == 0))
                stringBuilder.AppendLine(StringPool.GetString03());
            else
            {
                stringBuilder.Append(StringPool.GetString04());

                for (var index = 0; index < bytes.Length; index++)
                {
                    var b = bytes[index];
                    // Each byte is written in decimal followed by the separator string, so the
                    // last byte also carries a trailing separator.
                    stringBuilder.Append(b.ToString() + StringPool.GetString05());
                }
            }

            stringBuilder.AppendLine(StringPool.GetString06());

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Convert exception to string
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static String ToMessageString(this Exception ex) => ex.ToString();

        /// <summary>
        /// Checks if IEnumarable<T> is null or empty
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();

        /// <summary>
        /// Sort Observable Collection
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="observableCollection"></param>
        /// <param name="selectorKey"></param>
        public static void OrderByKeys<TItem, TKey>(this ObservableCollection<TItem> observableCollection, params Func<TItem, TKey>[] selectorKey) where TItem : IEquatable<TItem>
        {
            // An empty selectorKey array makes this index throw. Later keys break ties left by
            // earlier ones through ThenBy.
            var sorted = observableCollection.OrderBy(selectorKey[0]);

            for (var i = 1; i < selectorKey.Length; i++)
            {
                if (i == 0)
                    sorted = observableCollection.OrderBy(selectorKey[i]);
                else
                    sorted = sorted.ThenBy(selectorKey[i]);
            }

            // The target order is fixed in sortedList before any Move, because the query reads the
            // same collection that the moves change.
            var sortedList = ListExtensions.ToList(sorted);

            // Positions before i are already in order. Each item out of place is found by IndexOf,
            // which relies on Equals, and moved to i, shifting the items between down by one.
            for (var i = 0; i < sortedList.Count; i++)
            {
                var observableItem = observableCollection[i];
                if (!observableItem.Equals(sortedList[i]))
                    observableCollection.Move(observableCollection.IndexOf(sortedList[i]), i);
            }
        }

        /// <summary>
        /// Convert date time to local time.
        /// </summary>
        /// <returns></returns>
        public static DateTime ToLocal(this DateTime dateTime)
        {
            // Local and Unspecified values are returned untouched, so an unspecified time is taken
            // to be local already.
            if(dateTime.Kind == DateTimeKind.Utc)
                return dateTime.ToLocalTime();

            return dateTime;
        }

        /// <summary>
        /// Convert date time to utc time.
        /// </summary>
        /// <returns></returns>
        public static DateTime ToUtc(this DateTime dateTime)
        {
            // ToUniversalTime treats non-UTC values, including Unspecified ones, as local time and
            // shifts them.
            if (dateTime.Kind == DateTimeKind.Utc)
                return dateTime;

            return dateTime.ToUniversalTime();
        }

        /// <summary>
        /// Clear stack of loading names.
        /// </summary>
        public static void ClearRunNames()
        {
            // Clearing hides nothing by itself; a pending delayed hide will then find an empty
            // stack and can hide when its wait ends.
            loadingNames.Clear();
        }

        /// <summary>
        /// Clear stack to show and hide loading with navigation.
        /// </summary>
        public static void ClearNavigationNames()
        {
            navigationLoadingNames.Clear();
        }

        /// <summary>
        /// Set height of ViewCell.
        /// </summary>
        /// <param name="viewCell"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static ViewCell WithHeight(this ViewCell viewCell, double height)
        {
            // Returns the same cell so that calls can be chained.
            viewCell.Height = height;
            return viewCell;
        }

        /// <summary>
        /// Update properties only if property name and property type are same.
        /// </summary>
        /// <param name="instanceToBeUpdated">Instance of obj to be updated.</param>
        /// <param name="updateWithThisInstance">Instance of obj with new info.</param>
        public static void CopyMatchingProperties(this object instanceToBeUpdated, object updateWithThisInstance)
        {
            // Each source property is paired with the first target property of identical name and
            // type; properties that differ in either are skipped.
            var updateWithPropertyInfo = updateWithThisInstance.GetType().GetRuntimeProperties();
            var toBeUpdatedPropertyInfo = instanceToBeUpdated.GetType().GetRuntimeProperties();

            foreach (var updateWithInstanceProperty in updateWithPropertyInfo)
            {
                foreach (var instanceToBeUpdatedProperty in toBeUpdatedPropertyInfo)
                {
                    if (updateWithInstanceProperty.Name == instanceToBeUpdatedProperty.Name && updateWithInstanceProperty.PropertyType == instanceToBeUpdatedProperty.PropertyType)
                    {
                        // The value is assigned as is, so reference-type values end up shared by
                        // both objects. A matched target property that cannot be written makes
                        // SetValue throw, leaving the earlier properties already copied.
                        instanceToBeUpdatedProperty.SetValue(instanceToBeUpdated, updateWithInstanceProperty.GetValue(updateWithThisInstance));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Convert bytes to string Ip
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static System.String ToIpAddressString(this Byte[] bytes)
        {
            // An empty array gives an empty string; a null array fails when Length is read.
            if (bytes.Length != 0)
            {
                try
                {
                    // IPAddress accepts 4-byte IPv4 and 16-byte IPv6 arrays. Other lengths throw,
                    // which is logged at debug level and also yields an empty string.
                    return new IPAddress(bytes).ToString();
                }
                catch (Exception e)
                {
                    Log.Debug(StringPool.GetString07(), StringPool.GetString08() + e.Message);
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Runs an action before awaiting the task and another one when it has finished.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="task"></param>
        /// <returns></returns>
        public static async Task<T> InvokeAroundAsync<T>(this Task<T> task, Action before, Action after)
        {
            if (task == null)
                throw new ArgumentNullException(StringPool.GetString44());

            try
            {
                // before runs inside the try, so an exception from it is also logged and rethrown,
                // and after still runs.
                before();
                return await task.ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                Log.Error(StringPool.GetString46(), StringPool.GetString47() + exception.ToString());
                throw exception;
            }
            finally
            {
                // after runs on success and on failure, and because of ConfigureAwait(false) it
                // may run off the original context.
                after();
            }
        }

        /// <summary>
        /// Runs an action before awaiting the task and another one when it has finished.
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public static async Task InvokeAroundAsync(this Task task, Action before, Action after)
        {
            if (task == null)
                throw new ArgumentNullException(StringPool.GetString44());

            try
            {
                try
                {
                    // Same as the generic version: no cancel tracking and no loading stack, just
                    // before, await, log and rethrow on failure, then after.
                    before();
                    await task.ConfigureAwait(false);
                }
                catch (Exception exception)
                {
                    Log.Error(StringPool.GetString46(), StringPool.GetString47() + exception.ToString());
                    throw exception;
                }
            }
            finally
            {
                after();
            }
        }
    }
}
