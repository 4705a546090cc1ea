/*
 * Tap position in view and screen units, plus the same position as fractions of view and screen
 * size, where 0 to 1 lies inside the bounds.
 */
using System;

namespace Cyteno.Core.Gestures.Recognizers
{
    public class TappedEventArgs : EventArgs
    {
        public double XView { get; set; }
        public double YView { get; set; }
        public double XViewPercent { get; set; }
        public double YViewPercent { get; set; }
        public double XScreen { get; set; }
        public double YScreen { get; set; }
        public double XScreenPercent { get; set; }
        public double YScreenPercent { get; set; }

        public override string ToString()
        {
            // Numbers are formatted with the current culture, so decimal separators vary by
            // locale.
            return string.Format("[TappedEventArgs: XView={0}, YView={1}, XViewPercent={2}, YViewPercent={3}, XScreen={4}, YScreen={5}, XScreenPercent={6}, YScreenPercent={7}]", XView, YView, XViewPercent, YViewPercent, XScreen, YScreen, XScreenPercent, YScreenPercent);
        }
    }
}
