/*
 * Shared read-only integer sizes: 18 for horizontal page padding and 44 for list thumbnails.
 */
namespace com.cyrodor.Access.CyroDor
{
    public struct Dimension
    {
	
		public static readonly int Page_horizontal_padding = 18;
		public static readonly int ListItem_thumbnail = 44;
    }
}
