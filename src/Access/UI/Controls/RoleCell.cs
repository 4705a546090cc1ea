/*
 * Builds a fixed row for one role with a status icon, the title and a help icon, laid out left to
 * right in a horizontal stack. When check is true the row shows a tick icon and green text. When
 * it is false it shows a cancel icon and red text. Tapping the help icon shows an alert with the
 * translated detail and title.
 */
using System;

using Xamarin.Forms;
using Draritia.Core.UI.Utils;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.UI.Controls
{
  public class RoleCell : ViewCell
  {
    public RoleCell(string title, string detail, bool check)
    {
      var icon = Draritia.Core.UI.Utils.UI.Image("setting.role.cell.help",
                          ImageSource.FromFile("help.png"));

      icon.HorizontalOptions = LayoutOptions.EndAndExpand;

      var tap = new TapGestureRecognizer();
      // Title and detail are translated each time the icon is tapped, not when the cell is built.
      tap.Tapped += async (sender, e) => {
        var titleL = Translator.Translate(title);
        var detailsL = Translator.Translate(detail);
        var okL = TranslationData.OK;
        
        await Loading.AlertAsync (detailsL,titleL,okL,false,true,"ic_info.png");
      };
      icon.GestureRecognizers.Add(tap);

      var checkIcon = Draritia.Core.UI.Utils.UI.Image("setting.role.cell.check",
                          ImageSource.FromFile("help.png"));
      // This replaces the help.png source given at creation, so only the tick or cancel image is
      // shown.
      checkIcon.Source = check ? "small_tick.png" : "cancel.png";

      var label = Draritia.Core.UI.Utils.UI.Label("setting.role.cell", title);
      label.HeightRequest = 50;
      label.VerticalTextAlignment = TextAlignment.Center;
      label.VerticalOptions = LayoutOptions.CenterAndExpand;
      label.TextColor = check? Color.Green : Color.Red;

      var lyt = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        HorizontalOptions = LayoutOptions.FillAndExpand,
        VerticalOptions = LayoutOptions.FillAndExpand,
        Padding = new Thickness(10, 0)
      };
      lyt.Children.Add(checkIcon);
      lyt.Children.Add(label);
      lyt.Children.Add(icon);

      View = lyt;
    }
  }
}
