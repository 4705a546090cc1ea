// Stand-in for Android.OS.Looper and Handler (Mono.Android): the message loop of a thread. The main
// looper is the app's UI thread: the host prepares it and runs it, as the phone does for the app's
// process; a thread with a looper has it as its synchronization context, so awaits and
// TaskScheduler.FromCurrentSynchronizationContext() come back to it.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic] static Looper mine;
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        Looper() { Thread = Thread.CurrentThread; }

        public static Looper MainLooper { get; private set; }

        public Thread Thread { get; }

        public bool IsCurrentThread => Thread.CurrentThread == Thread;

        public static void Prepare()
        {
            mine = new Looper();
            SynchronizationContext.SetSynchronizationContext(new LooperContext(mine));
        }

        public static void PrepareMainLooper()
        {
            Prepare();
            MainLooper = mine;
        }

        /// <summary>
        /// Runs this thread's messages until Quit. An exception no message caught goes to the
        /// app's AndroidEnvironment.UnhandledExceptionRaiser; unhandled there, it ends the loop.
        /// </summary>
        public static void Loop()
        {
            foreach (var message in mine.queue.GetConsumingEnumerable())
            {
                try
                {
                    message();
                }
                catch (Exception e) when (Android.Runtime.AndroidEnvironment.Raise(e))
                {
                }
            }
        }

        public void Quit() => queue.CompleteAdding();

        internal bool Post(Action message)
        {
            if (queue.IsAddingCompleted) return false;
            queue.Add(message);
            return true;
        }

        sealed class LooperContext : SynchronizationContext
        {
            readonly Looper looper;

            public LooperContext(Looper looper) { this.looper = looper; }

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    looper.Post(() =>
                    {
                        try { d(state); }
                        finally { done.Set(); }
                    });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;

        public Handler(Looper looper) { this.looper = looper ?? throw new ArgumentNullException(nameof(looper)); }

        public bool Post(Action action) => looper.Post(action);

        public bool PostDelayed(Action action, long delayMillis)
        {
            System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(Math.Max(0, delayMillis))).ContinueWith(_ => looper.Post(action));
            return true;
        }
    }
}
