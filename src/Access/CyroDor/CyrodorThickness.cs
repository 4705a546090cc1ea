/*
 * Holds one shared Thickness with 0 left and right and 30 top and bottom, for layouts to reuse.
 */
using Xamarin.Forms;
namespace com.cyrodor.Access.CyroDor
{
    public struct CyrodorThickness
    {
        public static readonly Thickness FilterControlAreaMargin = new Thickness(0, 30);
    }
}
