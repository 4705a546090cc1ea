/*
 * GetImage forwards to the protected doGetImage, which here always returns null.
 */
using Xamarin.Forms;

namespace Draritia.Core.UI
{
    public class ImagePickerImpl : ImagePicker
    {
        protected ImageSource doGetImage() {

            return null;
        }

        public ImageSource GetImage()
        {
            return doGetImage();
        }
    }
}
