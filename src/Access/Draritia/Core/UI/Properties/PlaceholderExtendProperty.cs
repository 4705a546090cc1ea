/*
 * Extended-property contract for placeholder text and its color, with matching string key
 * properties.
 */
namespace Draritia.Core.UI.Properties {

  using Xamarin.Forms;

  using System;

  public interface PlaceholderExtendProperty : ExtendProperty {
    String PLACEHOLDER { get; }
    String PLACEHOLDER_COLOR { get; }

    string Placeholder { get; set; }
    Color PlaceholderColor { get; set; }
  }
}
