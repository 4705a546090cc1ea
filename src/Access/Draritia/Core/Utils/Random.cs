using System;
using Xamarin.Forms;

namespace Draritia.Core.Utils
{
    /// <summary>
    /// One shared System.Random for the process; it is not guarded for use from several threads at
    /// once.
    /// </summary>
    public static class Random
    {
        private static System.Random INTERNAL = new System.Random();

        /// <summary>
        /// Generate a random color
        /// </summary>
        /// <returns></returns>
        public static Color RGB()
        {
            // Upper bound is exclusive, so each channel is 0 to 254 and 255 never occurs.
            return Color.FromRgb(Next(0, 255), Next(0, 255), Next(0, 255));
        }

        /// <summary>
        /// Generate a random color with alpha
        /// </summary>
        /// <remarks>
        /// If you want a non alpha transparency, application should be set a transparent background which same as background of this color.
        /// </remarks>
        /// <returns></returns>
        public static Color RGBA() {

            // Alpha is drawn from 0 inclusive to 1 exclusive, so the result is never fully opaque.
            return RGBA(NextDouble());
        }

        /// <summary>
        /// Generate a random color with alpha
        /// </summary>
        /// <param name="alpha">
        /// Alpha Channel must be between 0 (transparent) to 1 (opaque).
        /// </param>
        /// <returns></returns>
        public static Color RGBA(double alpha)  {

            // Channels come from NextDouble, so each lies in 0 to just under 1.
            return Color.FromRgba(NextDouble(), NextDouble(), NextDouble(), alpha);
        }

        public static int Next()
        {
            return INTERNAL.Next();
        }

        public static int Next(int max)
        {
            return INTERNAL.Next(max);
        }

        public static int Next(int min, int max)
        {
            return INTERNAL.Next(min, max);
        }

        public static void NextBytes(byte[] buffer)
        {
            INTERNAL.NextBytes(buffer);
        }

        public static double NextDouble()
        {
            return INTERNAL.NextDouble();
        }
    }
}
