/*
 * Places an image on the map by its four corner points, together with its raw bytes and an
 * optional name, and keeps the Id from MapObject. Test returns a sample overlay with fixed corners
 * and no image bytes.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class ImageOverlay: MapObject
    {
		public Point BotLeft { get; set; }

		public Point BotRight { get; set; }

		public byte[] Image { get; set; }

		public string Name { get; set; }

		public Point TopLeft { get; set; }

		public Point TopRight { get; set; }

		public ImageOverlay(string id, Point topLeft, Point topRight, Point botLeft, Point botRight, byte[] image, string name = null)
		{
			Id = id;
            TopLeft = topLeft;
			TopRight = topRight;
			BotLeft = botLeft;
			BotRight = botRight;
			Image = image;
			Name = name;
		}

        /// <summary>
        /// The name is left at its default of null.
        /// </summary>
        public static ImageOverlay Test()
        {
            return new ImageOverlay(
                "Testing id",
				new Point(10.744315, 106.614772),
				new Point(10.744450, 106.614939),
				new Point(10.744326, 106.614913),
				new Point(10.744501, 106.614715),
                null);
        }
    }
}
