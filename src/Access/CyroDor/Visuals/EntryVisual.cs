/*
 * Visual marker type for entries that carries a border choice, either None or Default.
 */
using Xamarin.Forms;
using static Xamarin.Forms.VisualMarker;

namespace com.cyrodor.Access.CyroDor.Visuals
{
	public class EntryVisual : IVisual
	{
		public BorderType Border { get; set; }

		public enum BorderType
		{
			None,
			Default
		}
	}
}
