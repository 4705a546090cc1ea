/*
 * Horizontal text alignment choices for a picker control.
 */
namespace Draritia.Core.UI.Controls {

  using Cyteno.Core.Services;

  using Xamarin.Forms;

  public enum PickerTextAligment {
    Left,
    Right,
    Center
  }
}
