/*
 * Keeps one lazily resolved ranging service for starting and stopping beacon ranging by UUID and
 * name. It also keeps a static multicast handler that platform code fires through OnBeaconsFound
 * to hand the found beacons to every subscriber.
 */
using System.Collections.Generic;
using Cyteno.Core.Services;
using Newtonsoft.Json;
using Messages;
using com.cyrodor.Access.BL.Models;

using System;

namespace Platform
{
    public static class BeaconScanner
    {
        /// <summary>
        /// Cached after the first DependencyService lookup that yields an implementation; a null
        /// result is not cached, so the next call looks it up again.
        /// </summary>
        private static IRangingService rangingService;
        private static BeaconsFoundHandler beaconsFound;

        public delegate void BeaconsFoundHandler(IList<BeaconDevice> beacons);

        private static IRangingService GetRangingService()
        {
            if (rangingService == null) rangingService = Xamarin.Forms.DependencyService.Get<IRangingService>();
            if (rangingService == null) throw new Exception(LogMessages.BF());
            return rangingService;
        }

        public static void OnBeaconsFound(IList<BeaconDevice> beacons)
        {
            // With no subscribers the beacon list is dropped silently instead of raising an error.
            if (beaconsFound != null) beaconsFound(beacons);
        }

        public static void AddBeaconsFound(BeaconsFoundHandler value)
        {
            beaconsFound += value;
        }

        public static void RemoveBeaconsFound(BeaconsFoundHandler value)
        {
            beaconsFound -= value;
        }

        public static void StartRanging(string uuid, string name)
        {
            GetRangingService().StartRanging(uuid, name);
        }

        public static void StopRanging(string uuid, string name)
        {
            GetRangingService().StopRanging(uuid, name);
        }
    }
}
