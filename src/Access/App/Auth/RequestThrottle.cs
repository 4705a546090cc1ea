/*
 * Decides whether an error for a numeric key should be reported again, using a shared in-memory
 * store that maps each key to the time an error was recorded and that error's timestamp. isOk
 * records a new or changed error and allows it. It refuses a repeat of the same error until more
 * than five minutes have passed since it was recorded. update adds an entry when a key enters
 * error and removes it when the key recovers, and cleanup clears the store.
 */
using System;
using Cyteno.Core.Services;

namespace App.Auth
{
    public static class RequestThrottle
    {
        /// <summary>
        /// Time window in minutes, compared against TotalMinutes.
        /// </summary>
        const int INVALIDATE_LOG_PERIOD = 5;
        // key, and lastTime, and last error message
        static MemoryRepository<long, (DateTime, DateTime)> store = new MemoryRepository<long, (DateTime, DateTime)>();
        
        public static bool isOk(long key, DateTime? message)
        {
            Log.Privacy(Constants.API_SERVER_STATS_ERROR_LOG_TAG, $"{key}: offlimit stats checking isOk {message}");
            
            // A null message is stored as DateTime.MinValue, so repeated nulls count as the same
            // error.
            DateTime error = message ?? DateTime.MinValue;
            
            if (store.containsKey(key))
            {
                var item = store.get(key);
                var lastLogTime = item.Item1;
                var lastMessage = item.Item2;
                
                if (lastMessage == error)
                {
                    Log.Privacy(Constants.API_SERVER_STATS_ERROR_LOG_TAG, $"{key}: last error log is {lastLogTime}, and this error is reported within last 5 minutes. this log is suppressed.");
                    // The recorded time is not refreshed here. For example, error E stored at
                    // 10:00 gives false at 10:03 and true at 10:06, and true on every later call
                    // with E.
                    return (DateTime.UtcNow - lastLogTime).TotalMinutes > INVALIDATE_LOG_PERIOD;
                }
                else
                {
                    // A different error restarts the window from now and is allowed.
                    store.update(key, (DateTime.UtcNow, error));
                }
            }
            else
            {
                store.put(key, (DateTime.UtcNow, error));
            }
            
            Log.Privacy(Constants.API_SERVER_STATS_ERROR_LOG_TAG, $"{key}: offlimit stat api is isOk");
            return true;
        }


        public static void update(long key, DateTime? message, bool isInError)
        {
            DateTime error = message ?? DateTime.MinValue;
            
            if (isInError)
            {
                // start checking
                if (!store.containsKey(key))
                {
                    store.put(key, (DateTime.UtcNow, error));
                }
            }
            else
            {
                // Recovery drops the key, so the next error for it is allowed at once.
                if (store.containsKey(key))
                {
                    store.remove(key);
                } 
            }
        }

        public static void cleanup()
        {
            store.clear();
        }
    }

}
