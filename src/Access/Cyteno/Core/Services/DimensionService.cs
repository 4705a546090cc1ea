/*
 * Converts between Xamarin.Forms units and device pixels, and measures image sources.
 */
using Xamarin.Forms;

namespace Cyteno.Core.Services
{
	public interface DimensionService
	{
		Size SizeOf(FileImageSource source);

		double XFToPixel(double size);
		double PixelToXF(double size);
	}
}
