/*
 * Fixed height of 60 for picker cells, returned from a static property.
 */
namespace com.cyrodor.Access.CyroDor
{
    public struct Size
    {
		public static double PickerHeightCell => 60;
    }
}
