/*
 * Exposes a StackLayout subtype with no added behaviour.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Authentication
{
	public class MovingStackLayout : StackLayout
	{
		public MovingStackLayout() : base()
		{
		}
	}
}
