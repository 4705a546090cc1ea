/*
 * Describes one map pin: an Id from MapObject, a Position, title and subtitle text, and strings
 * for its main, left and right images; callouts are enabled by default. Test builds a sample pin
 * with fixed coordinates and text.
 */
using Xamarin.Forms.Maps;

namespace com.cyrodor.Access.UI.Controls
{
    public class CustomPin : MapObject
    {
        public bool CanShowCallout
        {
            get { return iCanShowCallout; }
            set { iCanShowCallout = value; }
        }

        public string Image { get; set; }

        public string LeftImage { get; set; }

        public Position Position { get; set; }

        public string RightImage { get; set; }

		public string Subtitle { get; set; }

		public string Title { get; set; }

        private bool iCanShowCallout = true;

        public static CustomPin Test()
        {
            return new CustomPin()
			{
				Position = new Position(10.744527, 106.614962),
				Title = "Abc company",
				Subtitle = "Abc address"
			};
        }
    }
}
