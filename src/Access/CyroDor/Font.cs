/*
 * Font family names returned as fixed strings from static properties, one regular face and one
 * bold face.
 */
namespace com.cyrodor.Access.CyroDor
{
    public struct Font
    {
		public static string Default => "HelveticaNeue";
		public static string Bold => "HelveticaNeue-Bold";
    }
}
