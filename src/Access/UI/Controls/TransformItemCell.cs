/*
 * Shows a gray title of up to two lines on the left and a switch on the right, placed by a
 * RelativeLayout. Title and Toggled are bindable, and their change callbacks copy new values into
 * the label and the switch. The switch's Toggled event writes its value back to Toggled, which
 * binds two-way by default.
 */
using System;

using Xamarin.Forms;
using Draritia.Core.UI.Utils;
using Draritia.Core.UI.Cells;

namespace com.cyrodor.Access.UI.Controls
{
  public class TransformItemCell : Draritia.Core.UI.Cells.ViewCell
  {
    #region Properties

    public static readonly BindableProperty TitleProperty =
      BindableProperty.Create(nameof(Title), typeof(string), typeof(TransformItemCell), null,
        BindingMode.OneWay, propertyChanged: OnTitlePropertyChanged);

    /// <summary>
    /// This only runs when the value changes, so the label stays empty until Title is first set to
    /// something other than null.
    /// </summary>
    static void OnTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
      ((TransformItemCell)bindable).iName.Text = (string) newValue;
    }

    public string Title
    {
      get { return GetValue(TitleProperty) as string; }
      set { SetValue(TitleProperty, value); }
    }

    public static readonly BindableProperty ToggledProperty =
      BindableProperty.Create(nameof(Toggled), typeof(bool), typeof(TransformItemCell), false,
        BindingMode.TwoWay, propertyChanged: OnToggledPropertyChanged);

    static void OnToggledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
      ((TransformItemCell)bindable).iSwitch.IsToggled = (bool)newValue;
    }
    
    public bool Toggled
    {
      get { return (bool)GetValue(ToggledProperty); }
      set { SetValue(ToggledProperty, value); }
    }

    #endregion

    Xamarin.Forms.Label iName;
    Xamarin.Forms.Switch iSwitch;

    public TransformItemCell()
    {
      iName = Draritia.Core.UI.Utils.UI.Label(string.Empty);
      iName.TextColor = Color.Gray;
      iName.MaxLines = 2;

      iSwitch = Draritia.Core.UI.Utils.UI.Switch();
      // Setting Toggled moves the switch, and the switch's event then sets Toggled to the same
      // value. A bindable property skips its callback for an unchanged value, so the round trip
      // stops there.
      iSwitch.Toggled += Events.BoundSync<ToggledEventArgs>((sender, e) => Toggled = e.Value);

      var layout = new RelativeLayout
      {
        BackgroundColor = Color.White,
        VerticalOptions = LayoutOptions.FillAndExpand,
        HorizontalOptions = LayoutOptions.FillAndExpand,
        Margin = new Thickness(0),
        Padding = new Thickness(10, 0),
      };
      // Each helper measures its control against the parent's full size every time a constraint is
      // evaluated.
      Func<RelativeLayout, double> getSwitchWidth = (RelativeLayout parent) =>
        iSwitch.Measure(parent.Width, parent.Height).Request.Width;
      Func<RelativeLayout, double> getSwitchHeight = (RelativeLayout parent) =>
        iSwitch.Measure(parent.Width, parent.Height).Request.Height;
      Func<RelativeLayout, double> getLabelHeight = (RelativeLayout parent) =>
        iName.Measure(parent.Width, parent.Height).Request.Height;

      // The switch is pinned to the right edge and centred vertically. For example, in a 300 by 60
      // parent with a 51 by 31 switch, x is 249 and y is 14.5.
      layout.Children.Add(iSwitch, Constraint.RelativeToParent(arg => (arg.Width - getSwitchWidth(arg))), Constraint.RelativeToParent(arg => (arg.Height - getSwitchHeight(arg)) / 2));

      // The label starts at x 0 and is centred vertically. Its width leaves room for the switch
      // plus a 5 gap, so with the numbers above it is 244 wide.
      layout.Children.Add(iName,
                          Constraint.RelativeToParent(arg => 0),
                          Constraint.RelativeToParent(arg => (arg.Height - getLabelHeight(arg))/2),
                          Constraint.RelativeToParent(arg => (arg.Width - getSwitchWidth(arg) - 5)));
      
      View = layout;
    }
  }
}
