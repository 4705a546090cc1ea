/*
 * Base timer that stores interval, callback and auto-reset settings and tracks Enabled, leaving
 * the actual scheduling to subclasses through doStart, doStop and doDispose. Init only stores
 * values and starts nothing.
 */
using System;

namespace Cyteno.Core.Services
{
  public abstract class TimerImpl : Timer
  {
    public bool AutoReset { get; set; }
    public EventHandler Callback { get; set; }
    public bool Enabled { get; private set; }
    public TimeSpan Interval { get; set; } = TimeSpan.Zero;

    protected TimerImpl()
    {
    }

    protected virtual void doDispose()
    {
    }

    protected virtual void doStart()
    {
    }

    protected virtual void doStop()
    {
    }

    public void Dispose()
    {
      doDispose();
    }

    public void Init(TimeSpan interval, EventHandler callback, bool autoReset)
    {
      Interval = interval;
      Callback = callback;
      AutoReset = autoReset;
    }

    public void Start()
    {
      // Enabled is set before the hook runs, so the subclass sees true inside doStart.
      Enabled = true;
      doStart();
    }

    public void Stop()
    {
      Enabled = false;
      // Dispose leaves Enabled unchanged; only Stop clears it.
      doStop();
    }
  }
}
