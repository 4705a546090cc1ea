/*
 * Task helpers for fire-and-forget continuations and for racing a task against a one-shot platform
 * timer. TimeoutAfter returns a proxy task from a TaskCompletionSource. Either the timer callback
 * or a continuation on the source task completes that proxy, and whichever calls TrySet first
 * decides the outcome. MarshalTaskResults copies the source task's final state onto the proxy.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Timer = Cyteno.Core.Services.Timer;

namespace Cyteno.Core.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Attaches a continuation and returns the original task, not the continuation, so awaiting
        /// the result still sees the task's own outcome.
        /// </summary>
        public static Task Forget(this Task task, Action<AggregateException> errorHandler = null, Action<Task> completeHandler = null)
        {
            if (task == null)
                throw new ArgumentNullException(nameof(task));

            task.ContinueWith(p =>
            {
                if (p != null)
                {
                    // A canceled task has a null Exception, so cancellation reaches
                    // completeHandler, not errorHandler.
                    if (p.Exception != null)
                    {
                        if (errorHandler != null)
                            errorHandler(p.Exception);
                    }
                    else
                    {
                        if (completeHandler != null)
                            completeHandler(p);
                    }
                }
            });

            return task;
        }

        public static Task TimeoutAfter(this Task task, double millisecondsTimeout, bool ignoreTimeoutError = true)
        {
            return TimeoutAfter(task, TimeSpan.FromMilliseconds(millisecondsTimeout), ignoreTimeoutError);
        }

        public static Task TimeoutAfter(this Task task, TimeSpan timeout, bool ignoreTimeoutError = true)
        {
            if (task == null)
                throw new ArgumentNullException(nameof(task));

            // Timeout.Infinite is -1, so a timeout of -1 ms means no timeout and the task is
            // returned unchanged.
            if (task.IsCompleted || (timeout.TotalMilliseconds.Equals(Timeout.Infinite)))
                return task;

            var tcs = new TaskCompletionSource<bool>();

            // A zero timeout resolves the proxy at once without waiting on the task at all.
            if (timeout.TotalMilliseconds.Equals(0))
            {
                if (ignoreTimeoutError)
                    tcs.TrySetResult(true);
                else
                    tcs.TrySetException(new TimeoutException());

                return tcs.Task;
            }

            var cts = new CancellationTokenSource();
            var token = cts.Token;

            // NewInstance gives each call its own timer, so stopping and disposing it in the
            // continuation touches no other caller.
            Timer timer = DependencyService.Get<Timer>(DependencyFetchTarget.NewInstance);
            // autoReset false makes the timer fire once. For a 500 ms timeout on a task that takes
            // 2 s, the proxy becomes true, or faults with TimeoutException, at 500 ms. The source
            // task keeps running, and its later TrySet does nothing.
            timer.Init(timeout, (sender, e) => {
                if (ignoreTimeoutError)
                    tcs.TrySetResult(true);
                else
                    tcs.TrySetException(new TimeoutException());
			}, autoReset: false);
			timer.Start();

            // The timer and proxy travel as continuation state. When the task ends first, the
            // timer is stopped and disposed before the result is copied, so the timeout callback
            // cannot win afterwards.
            task.ContinueWith((antecedent, state) =>
            {
                var tuple = (Tuple<Timer, TaskCompletionSource<bool>>)state;

                tuple.Item1.Stop();
                tuple.Item1.Dispose();

                MarshalTaskResults(antecedent, tuple.Item2);

            }, Tuple.Create(timer, tcs), token, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);

            return tcs.Task;
        }

        /// <summary>
        /// Same as TimeoutAfter&lt;T&gt; with ignoreTimeoutError false, so a timeout always faults
        /// the proxy with TimeoutException.
        /// </summary>
        public static Task<T> TimeoutAfterAndThrow<T>(this Task<T> task, double millisecondsTimeout)
        {
            return TimeoutAfter(task, TimeSpan.FromMilliseconds(millisecondsTimeout), false);
        }

        public static Task<T> TimeoutAfter<T>(this Task<T> task, double millisecondsTimeout, bool ignoreTimeoutError = true) 
        {
            return TimeoutAfter(task, TimeSpan.FromMilliseconds(millisecondsTimeout), ignoreTimeoutError);
        }

        /// <summary>
        /// On an ignored timeout the proxy completes with default(T), for example null for a
        /// reference type or 0 for int.
        /// </summary>
        public static Task<T> TimeoutAfter<T>(this Task<T> task, TimeSpan timeout, bool ignoreTimeoutError = true) 
		{
			if (task == null)
				throw new ArgumentNullException(nameof(task));

			if (task.IsCompleted || (timeout.TotalMilliseconds.Equals(Timeout.Infinite)))
				return task;

			var tcs = new TaskCompletionSource<T>();

			if (timeout.TotalMilliseconds.Equals(0))
			{
				if (ignoreTimeoutError)
					tcs.TrySetResult(default(T));
				else
					tcs.TrySetException(new TimeoutException());

				return tcs.Task;
			}

			var cts = new CancellationTokenSource();
			var token = cts.Token;

			Timer timer = DependencyService.Get<Timer>(DependencyFetchTarget.NewInstance);
			timer.Init(timeout, (sender, e) => {
				if (ignoreTimeoutError)
					tcs.TrySetResult(default(T));
				else
					tcs.TrySetException(new TimeoutException());
			}, autoReset: false);
			timer.Start();

			task.ContinueWith((antecedent, state) =>
			{
				var tuple = (Tuple<Timer, TaskCompletionSource<T>>)state;

				tuple.Item1.Stop();
				tuple.Item1.Dispose();

				MarshalTaskResults(antecedent, tuple.Item2);

			}, Tuple.Create(timer, tcs), token, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);

			return tcs.Task;
        }

        /// <summary>
        /// Copies the final status of the source onto the proxy. Faults pass on the inner
        /// exceptions of the AggregateException, so awaiting the proxy throws what it wraps.
        /// </summary>
        internal static void MarshalTaskResults<T>(Task<T> source, TaskCompletionSource<T> proxy)
        {
            switch (source.Status)
            {
                case TaskStatus.Faulted:
                    proxy.TrySetException(source.Exception.InnerExceptions);
                    break;
                case TaskStatus.Canceled:
                    proxy.TrySetCanceled();
                    break;
                case TaskStatus.RanToCompletion:
                    proxy.TrySetResult(source.Result);
                    break;
            }
        }

        /// <summary>
        /// A plain Task has no result, so successful completion is reported as true.
        /// </summary>
        internal static void MarshalTaskResults(Task source, TaskCompletionSource<bool> proxy)
        {
            switch (source.Status)
            {
                case TaskStatus.Faulted:
                    proxy.TrySetException(source.Exception.InnerExceptions);
                    break;
                case TaskStatus.Canceled:
                    proxy.TrySetCanceled();
                    break;
                case TaskStatus.RanToCompletion:
                    proxy.TrySetResult(true);
                    break;
            }
        }
    }
}
