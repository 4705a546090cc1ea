/*
 * Extended-property contract for an icon image, its size and the Dock side it sits on, each with a
 * string key property.
 */
namespace Draritia.Core.UI.Properties {

  using Draritia.Core.UI;

  using Xamarin.Forms;

  using System;

  public interface IconExtendProperty : ExtendProperty {
    String ICON_DOCK { get; }
    String ICON_PATH { get; }
    String ICON_SIZE { get; }

    FileImageSource Icon { get; set; }

    Dock IconDock { get; set; }
    Size IconSize { get; set; }
  }
}
