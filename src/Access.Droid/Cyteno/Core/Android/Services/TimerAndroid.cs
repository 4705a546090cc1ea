using System;
using System.Threading;

namespace Cyteno.Core.Android.Services
{
    /// <summary>
    /// The platform's Timer on Android, registered as a type, so each Get with NewInstance gives a
    /// timer of its own. The callback runs on a thread-pool thread, once or every Interval when
    /// AutoReset is set.
    /// </summary>
    public class TimerAndroid : Cyteno.Core.Services.TimerImpl
    {
        private System.Threading.Timer iTimer;

        protected override void doStart()
        {
            iTimer?.Dispose();
            iTimer = new System.Threading.Timer(_ => Callback?.Invoke(this, EventArgs.Empty), null, Interval, AutoReset ? Interval : Timeout.InfiniteTimeSpan);
        }

        protected override void doStop()
        {
            iTimer?.Dispose();
        }

        protected override void doDispose()
        {
            iTimer?.Dispose();
        }
    }
}
