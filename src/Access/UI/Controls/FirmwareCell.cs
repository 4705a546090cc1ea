/*
 * View cell that shows a firmware item's Name above its Description, both bound to the cell's
 * binding context. The two labels stack vertically with 5 units between them and sit in a
 * horizontal row indented 8 units from the left. A 2-unit line in the menu line color sits beneath
 * them, with no spacing, as a separator.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Themes;
using Draritia.Core.UI.Cells;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class FirmwareCell : Draritia.Core.UI.Cells.ViewCell
    {
        public FirmwareCell() : base()
        {
            this.initialize();
        }

        private void initialize()
        {
            Label name = Draritia.Core.UI.Utils.UI.Label("fw.name", string.Empty, "Label.Left");
            name.SetBinding(Label.TextProperty, new Binding("Name"));

            Label description = Draritia.Core.UI.Utils.UI.Label("fw.description", string.Empty, "Label.Description");
            description.SetBinding(Label.TextProperty, new Binding("Description"));

            StackLayout contentStack = new StackLayout() { VerticalOptions = LayoutOptions.Center, Spacing = 5 };
            contentStack.Children.Add(name);
            contentStack.Children.Add(description);

            // VerticalOptions End keeps the separator at the bottom of the cell when the content
            // row expands.
            BoxView line = new BoxView() { VerticalOptions = LayoutOptions.End, HeightRequest = 2, BackgroundColor = com.cyrodor.Access.UI.Themes.Theme.ColorMenuLine };

            StackLayout inputStack = new StackLayout()
            {
                Padding = new Thickness(8, 0, 0, 0),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            inputStack.Children.Add(contentStack);

            StackLayout inputLine = new StackLayout() { VerticalOptions = LayoutOptions.FillAndExpand, Spacing = 0 };
            inputLine.Children.Add(inputStack);
            inputLine.Children.Add(line);

            View = inputLine;
        }

    }
}
