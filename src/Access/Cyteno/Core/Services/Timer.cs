/*
 * Timer contract used by TaskExtensions: call Init with interval, callback and autoReset before
 * Start.
 */
using System;

namespace Cyteno.Core.Services
{
	public interface Timer
	{
        bool Enabled { get; }

        void Init(TimeSpan interval, EventHandler callback, bool autoReset);

        void Dispose();

        void Start();

        void Stop();
	}
}
