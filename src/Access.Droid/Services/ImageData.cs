/*
 * Holds a single media file reference in a mutable property.
 */
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Droid.Services
{
    public class ImageData
	{
		public MediaFile MediaFile { get; set; }
	}
}
