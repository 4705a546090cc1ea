/*
 * Base cell that stores an optional style name and then applies the application's cell theme;
 * StyleName is set before the theme is applied.
 */
namespace Draritia.Core.UI.Cells { 
  using Draritia.Core.UI.Properties;
  using Cyteno.Core.Services;
  using Xamarin.Forms;

  public abstract class ViewCell : Xamarin.Forms.ViewCell, HasStyle {
    public string StyleName { get; set; }

    protected ViewCell() : this(null) { }
    protected ViewCell(string styleName) {
      StyleName = styleName;
      Draritia.Core.Application.ApplyCellTheme<ViewCell>(this);
    }

  }

}
