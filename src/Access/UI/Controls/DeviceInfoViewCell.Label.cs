using System.ComponentModel;

namespace com.cyrodor.Access.UI.Controls
{
    public partial class DeviceInfoViewCell
    {
        /// <summary>
        /// The next arrow goes with the value label: a row whose label is hidden (an editable row,
        /// which shows the entry or the switch instead) shows no arrow.
        /// </summary>
        private void OnLabelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Xamarin.Forms.VisualElement.IsVisibleProperty.PropertyName)
            {
                nextIcon.IsVisible = lblValue.IsVisible;
            }
        }
    }
}
