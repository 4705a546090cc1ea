/*
 * Runs delegates and swallows any exception after logging it.
 */
using System;
using Cyteno.Core.Services;

namespace Caching
{
    public static class SafeInvoker
    {
        private const string TAG = "CachingHelper";

        public static void Execute(Action function)
        {
            try
            {
                function();
            }
            catch (Exception e)
            {
                Log.Exception(StringPool.GetString09(), StringPool.GetString10(), e);
            }
        }

        public static T ExecuteWithResult<T>(Func<T> function)
        {
            try
            {
                return function();
            }
            catch (Exception e)
            {
                Log.Exception(StringPool.GetString09(), StringPool.GetString11(), e);
            }
            // On failure the caller gets default(T), which cannot be told apart from a real null
            // or zero result.
            return default(T);
        }
    }
}
