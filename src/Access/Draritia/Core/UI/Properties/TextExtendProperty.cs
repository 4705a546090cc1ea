/*
 * Extended-property contract for font attributes, family and size, text color and horizontal and
 * vertical alignment, each paired with a string key property; FontSize is marked with
 * FontSizeConverter.
 */
namespace Draritia.Core.UI.Properties {

  using Xamarin.Forms;

  using System;

  public interface TextExtendProperty : ExtendProperty {
    String FONT_ATTRIBUTES { get; }
    String FONT_FAMILY { get; }
    String FONT_SIZE { get; }
    String TEXT_COLOR { get; }
    String X_ALIGN { get; }
    String Y_ALIGN { get; }

    FontAttributes FontAttributes { get; set; }
    String FontFamily { get; set; }
    [TypeConverter(typeof(FontSizeConverter))]
    Double FontSize { get; set; }

    Color TextColor { get; set; }
    TextAlignment XAlign { get; set; }
    TextAlignment YAlign { get; set; }
  }
}
