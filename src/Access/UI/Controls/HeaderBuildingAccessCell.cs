/*
 * Header cell of fixed height that shows the bound LongName, centered above a 1-unit line in the
 * building-access line color.
 */
using System.Linq.Expressions;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Themes;
using com.cyrodor.Access.UI.Utils;
using Draritia.Core.UI.Cells;
using Draritia.Core.UI.Layouts;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class HeaderBuildingAccessCell : Draritia.Core.UI.Cells.ViewCell
    {
        public const double HEIGHT = 32;
        public const double PADDING_TOP = 5;

        public HeaderBuildingAccessCell() : base()
        {
            // The HEIGHT of 32 includes the PADDING_TOP of 5, which leaves 27 units for the label
            // and the line.
            this.Height = HEIGHT;

            Draritia.Core.UI.Controls.Label label = Draritia.Core.UI.Utils.UI.Label("hcc.title", string.Empty, "Label.Center");
            label.SetBinding(Label.TextProperty, new Binding("LongName"));

            // The background fills the full cell width, so the header reads as one continuous
            // strip.
            var content = new Draritia.Core.UI.Layouts.StackLayout()
            {
                Padding = new Thickness(0, PADDING_TOP, 0, 0),
                BackgroundColor = com.cyrodor.Access.UI.Themes.Theme.ColorMenuItemTextBackground,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            content.Children.Add(label);
            // EndAndExpand pushes the line to the bottom of the stack, below the label.
            content.Children.Add(new Draritia.Core.UI.Controls.BoxView()
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = com.cyrodor.Access.UI.Themes.Theme.ColorBuildingAccessLine,
                HeightRequest = 1
            });
            
            this.View = content;
        }
    }
}
