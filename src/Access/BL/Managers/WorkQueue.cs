using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// Runs the managers' network work: works queued under the same id run one after another, and
    /// each work gets a token that is cancelled by the caller or once its timeout has passed.
    /// </summary>
    public static class WorkQueue
    {
        private const long DEFAULT_WORK_ID = 0;
        private static readonly object LOCK = new object();
        private static readonly IDictionary<long, SemaphoreSlim> iQueues = new Dictionary<long, SemaphoreSlim>();
        private static readonly IDictionary<long, int> iQueueUsers = new Dictionary<long, int>();

        public static Task<T> ExecuteWorkAsync<T>(Func<CancellationToken, Task<T>> work, CancellationToken cancellationToken = default(CancellationToken))
        {
            return ExecuteWorkAsync(work, DEFAULT_WORK_ID, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan, cancellationToken);
        }

        public static Task<T> ExecuteWorkAsync<T>(Func<CancellationToken, Task<T>> work, long id, TimeSpan timeout, CancellationToken cancellationToken = default(CancellationToken))
        {
            return ExecuteWorkAsync(work, id, timeout, Timeout.InfiniteTimeSpan, cancellationToken);
        }

        /// <summary>
        /// waitTimeout bounds the time spent waiting behind earlier works of the same id; when it
        /// passes first, a TimeoutException is thrown and the work does not run.
        /// </summary>
        public static async Task<T> ExecuteWorkAsync<T>(Func<CancellationToken, Task<T>> work, long id, TimeSpan timeout, TimeSpan waitTimeout, CancellationToken cancellationToken = default(CancellationToken))
        {
            SemaphoreSlim queue;
            lock (LOCK)
            {
                if (!iQueues.TryGetValue(id, out queue))
                {
                    queue = new SemaphoreSlim(1, 1);
                    iQueues[id] = queue;
                    iQueueUsers[id] = 0;
                }
                iQueueUsers[id]++;
            }
            try
            {
                if (!await queue.WaitAsync(waitTimeout, cancellationToken))
                {
                    throw new TimeoutException("Work " + id + " is still waiting in the queue");
                }
                try
                {
                    using (var workToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                    {
                        if (timeout != Timeout.InfiniteTimeSpan)
                        {
                            workToken.CancelAfter(timeout);
                        }
                        return await work(workToken.Token);
                    }
                }
                finally
                {
                    queue.Release();
                }
            }
            finally
            {
                // The queue of an id is dropped once no work of that id runs or waits.
                lock (LOCK)
                {
                    if (--iQueueUsers[id] == 0)
                    {
                        iQueueUsers.Remove(id);
                        iQueues.Remove(id);
                    }
                }
            }
        }
    }
}
