using System;
using App.Auth;

namespace com.cyrodor.Access.BL.Managers
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Now by the server's clock (the time ApiClientBase last took from the server, else this
        /// device's), in Unix milliseconds.
        /// </summary>
        public static long NetworkTimeStampNow
        {
            get
            {
                DateTime serverTime = ApiClientBase.GetServerTime();
                DateTime now = serverTime == default(DateTime) ? DateTime.UtcNow : serverTime;
                return new DateTimeOffset(now.ToUniversalTime()).ToUnixTimeMilliseconds();
            }
        }
    }
}
