/*
 * Fixed point sizes for page titles, returned from static properties: 17.74 for normal titles and
 * 12.7 for small ones.
 */
namespace com.cyrodor.Access.CyroDor
{
    public struct FontSize
    {
		public static double PageTitleSize => 17.74;
		public static double PageSmallTitleSize => 12.7;
    }
}
