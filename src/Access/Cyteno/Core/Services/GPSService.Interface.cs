/*
 * Location contract covering a one-off position read, a callback-based status check, fake-location
 * detection, and StartUpdate/StopUpdate for ongoing updates with minTime and minDistance
 * parameters.
 */
using System;
namespace Cyteno.Core.Services
{
    public interface GPSService
    {
        DistanceUnitType GetDefaultUnitType(Action<DistanceUnitType> onFinish);

        GPSPosition GetPosition();
        void Check(Action<LocationServiceStatus> onFinish);
        bool IsFakeGPS();

        void StartUpdate(bool repeat, Action<GPSPosition> updated, long minTime, float minDistance);
        void StopUpdate();
    }
}
