/*
 * Base for platform GPS services. Each public call forwards to a protected do-hook, and most hooks
 * throw NotImplementedException until a platform subclass overrides them. The protected properties
 * hold state a subclass keeps between calls: the check callback, the last position, the repeat
 * flag and the update callback. CheckingDone hands a check result to the stored callback, then
 * clears it.
 */
using System;

namespace Cyteno.Core.Services
{
    public abstract class GPSImpl : GPSService
    {
        private const string TAG = "[GPSImpl]";

        protected Action<LocationServiceStatus> CheckingFinished { get; set; }

        protected GPSPosition CurrentLocation { get; set; }

        protected bool Repeat { get; set; }

        protected Action<GPSPosition> Updated { get; set; }

        public void Check(Action<LocationServiceStatus> onFinish)
        {
            doCheck(onFinish);
        }

        /// <summary>
        /// A subclass calls this when its check completes. The callback runs at most once per
        /// stored value.
        /// </summary>
        protected void CheckingDone(LocationServiceStatus result)
        {
            Log.Debug(TAG, "CheckingDone()");
            if (CheckingFinished != null)
            {
                CheckingFinished(result);
            }
            else
            {
                // Reached when no callback is stored. Only a debug line is written and the result
                // is dropped.
                Log.Debug(TAG, "Checking Finished action is not null");
            }
            // Cleared after the call, so a second CheckingDone for the same check only logs.
            CheckingFinished = null;
        }

        protected virtual void doCheck(Action<LocationServiceStatus> result)
        {
            throw new NotImplementedException("Please implement doRequestAccess()");
        }

        protected virtual DistanceUnitType doGetDefaultUnitType(Action<DistanceUnitType> onFinish)
        {
            throw new NotImplementedException("Please immplement doGetDefaultUnitType");
        }

        /// <summary>
        /// Unless overridden, every position is reported as not faked.
        /// </summary>
        protected virtual bool doIsFakeGPS()
        {
            return false;
        }

        protected virtual GPSPosition doGetPosition()
        {
            throw new NotImplementedException("Please implement doGetPosition()");
        }

        protected virtual void doStartUpdate(bool repeat, Action<GPSPosition> updated, long minTime, float minDistance)
        {
            throw new NotImplementedException("Please implement doStartUpdate()");
        }

        protected virtual void doStopUpdate()
        {
            throw new NotImplementedException("Please implement doStopUpdate()");
        }

        public DistanceUnitType GetDefaultUnitType(Action<DistanceUnitType> onFinish)
        {
            return doGetDefaultUnitType(onFinish);
        }

        public GPSPosition GetPosition()
        {
            return doGetPosition();
        }

        public bool IsFakeGPS()
        {
            return doIsFakeGPS();
        }

        /// <summary>
        /// The defaults minTime 2000 and minDistance 1 are passed to doStartUpdate unchanged.
        /// </summary>
        public void StartUpdate(bool repeat, Action<GPSPosition> updated, long minTime = 2000, float minDistance = 1)
        {
            doStartUpdate(repeat, updated, minTime, minDistance);
        }

        public void StopUpdate()
        {
            doStopUpdate();
        }
    }
}
