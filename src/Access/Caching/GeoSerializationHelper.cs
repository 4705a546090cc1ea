using System;

namespace Caching
{
    public static class GeoSerializationHelper
    {
        public static DateTime GetUtcNow()
        {
            return DateTime.UtcNow;
        }
    }
}
