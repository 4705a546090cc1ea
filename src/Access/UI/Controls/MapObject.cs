/*
 * Gives every map object type a settable string Id.
 */
namespace com.cyrodor.Access.UI.Controls
{
	public abstract class MapObject
	{
		public string Id { get; set; }
	}
}
