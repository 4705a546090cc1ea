/*
 * Int constants from 0 to 3 for screen orientation, with Unspecified as 0.
 */
#nullable enable
namespace Platform
{
    public static class ScreenFlags
    {
        public const int Unspecified = 0;
        public const int Portrait = 1;
        public const int Landscape = 2;
        public const int Reverse = 3;
    }
}
