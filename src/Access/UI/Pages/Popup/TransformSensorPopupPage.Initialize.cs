using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages.Popup
{
    /// <summary>
    /// The popup's view (used by its constructor, CreateButton and
    /// AdvancedSection.showAdvancedTransformSensor): one switch per transformation, on when the
    /// item's Status is; OK gives the list with the switches' states, cancel gives null.
    /// </summary>
    public partial class TransformSensorPopupPage
    {
        private const double PADDING = 10;

        private void Initialize(IList<TransformItem> list, string title, string message)
        {
            var titleLabel = new Label { Text = title ?? TranslationData.SENSOR_CONFIG_ADVANCED_TRANSFORM, FontAttributes = FontAttributes.Bold };
            var messageLabel = new Label { Text = message, IsVisible = !string.IsNullOrEmpty(message) };

            var switches = new List<Switch>();
            var rows = new StackLayout { Spacing = PADDING };
            foreach (var item in list ?? new List<TransformItem>())
            {
                var itemSwitch = new Switch { IsToggled = item.Status, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
                switches.Add(itemSwitch);
                var row = new StackLayout { Orientation = StackOrientation.Horizontal };
                row.Children.Add(new Label { Text = item.TitleString, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand });
                row.Children.Add(itemSwitch);
                rows.Children.Add(row);
            }

            var buttons = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, Spacing = PADDING };
            buttons.Children.Add(CreateButton("transform.sensor.cancel", TranslationData.CANCEL, async sender =>
            {
                SetResult(default);
                await PopupNavigation.Instance.RemovePageAsync(this);
            }));
            buttons.Children.Add(CreateButton("transform.sensor.ok", TranslationData.OK, async sender =>
            {
                for (int i = 0; i < switches.Count; i++)
                {
                    list[i].Status = switches[i].IsToggled;
                }
                SetResult(list);
                await PopupNavigation.Instance.RemovePageAsync(this);
            }));

            var body = new StackLayout { Padding = PADDING, Spacing = PADDING };
            body.Children.Add(titleLabel);
            body.Children.Add(messageLabel);
            body.Children.Add(new ScrollView { Content = rows });
            body.Children.Add(buttons);
            Content = new Frame
            {
                Content = body,
                BackgroundColor = Color.White,
                CornerRadius = (float)PADDING,
                Margin = new Thickness(2 * PADDING),
                VerticalOptions = LayoutOptions.Center
            };
        }
    }
}
