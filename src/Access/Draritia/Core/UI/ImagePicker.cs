/*
 * Contract for a source that supplies an image as an ImageSource.
 */
namespace Draritia.Core.UI {
  using Draritia.Core.Services;
  using Xamarin.Forms;

  public interface ImagePicker {
    ImageSource GetImage( );
  }
}
