/*
 * Extended-property contract for background, border, corner radius and padding settings, each
 * paired with a string key property, on top of the generic variable store.
 */
namespace Draritia.Core.UI.Properties { 

  using Xamarin.Forms;

  using System;

  public interface BoundExtendProperty : ExtendProperty {
    String BACKGROUND_COLOR { get; }
    String BACKGROUND_IMAGE { get; }
    String BORDER_COLOR { get; }
    String CORNER_RADIUS { get; }
    String BORDER_WIDTH { get; }
    String PADDING { get; }

    Color BackgroundColor { get; set; }
    FileImageSource BackgroundImage { get; set; }
    Color BorderColor { get; set; }
    Int32 CornerRadius { get; set; }
    Double BorderWidth { get; set; }
    Thickness Padding { get; set; }
  }
}
