/*
 * Builds a phone-number input row: a bordered country-code label pinned to the left, with the
 * supplied ImageEntry placed five units to its right. The default region comes from the last two
 * characters of the current culture name when they match a supported code, otherwise US. The label
 * shows that region's calling code from libphonenumber. Tapping the label awaits RequestCountry; a
 * non-null result sets the region from its Value and the label from its Key, then asks the entry
 * to revalidate its next icon.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Utils;
using Draritia.Core.UI.Controls;
using PhoneNumbers;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Themes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class PhoneEntry: RelativeLayout
    {
        private readonly int COUNTRY_LABEL_WIDTH = 50;
        private Draritia.Core.UI.Controls.Label CountryLablel;
        /// <summary>
        /// Matched case-sensitively against the culture-name suffix, which .NET culture names give
        /// in upper case, e.g. "en-US" yields "US".
        /// </summary>
        private static readonly string[] SupportCountries =
        {
            "US","FR","DE","ZH", "PT", "VN", "KO", "JP"
        };

        public PhoneEntry(ImageEntry phoneInput)
        {
            PhoneInput = phoneInput;
            initCountryPickerList();
            base.HorizontalOptions = LayoutOptions.FillAndExpand;
            base.VerticalOptions = LayoutOptions.Center;
            var tHeightRequest = 40;
            // iOS gets 45 instead of 40, and the label takes the same height so both children line
            // up.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                tHeightRequest = tHeightRequest+5;
            }
            base.HeightRequest = tHeightRequest;
            CountryLablel.HeightRequest = tHeightRequest;
            PhoneInput.HorizontalOptions = LayoutOptions.StartAndExpand;
            base.Children.Add(CountryLablel,
                Constraint.RelativeToParent(arg => 0),
                Constraint.RelativeToParent(arg => 0)
            );
            // X is the label's right edge plus 5; width is the parent width minus the label width
            // and the same 5-unit gap.
            base.Children.Add(PhoneInput,
                Constraint.RelativeToView(CountryLablel, (arg1,arg2) => arg2.X+arg2.Width+5),
                Constraint.RelativeToParent(arg => 0),
                Constraint.RelativeToParent(arg => arg.Width-COUNTRY_LABEL_WIDTH-5)
            );
        }

        public ImageEntry PhoneInput { get; }

        public Func<Task<PhoneExt>> RequestCountry { get; set; }

        public string DefaultCountry { get; private set; }

        private void initCountryPickerList()
        {
            CountryLablel = new Draritia.Core.UI.Controls.Label("Entry.Image.Entry");
            DefaultCountry = "US";
            var cultureInfo = System.Globalization.CultureInfo.CurrentCulture?.Name;
            // Example: "de-DE" gives "DE". A name shorter than two characters, such as the
            // invariant culture's empty name, gives "" and keeps US.
            var countryCode = cultureInfo?.Length>1 ?cultureInfo.Substring(cultureInfo.Length-2,2):"";
            if (SupportCountries.Contains(countryCode))
            {
                DefaultCountry = countryCode;
            }
            // Runs after the culture check so the label starts with the calling code of whichever
            // region won, e.g. "+1" for US.
            CountryLablel.Text = "+"+PhoneNumberUtil.GetInstance().GetCountryCodeForRegion(DefaultCountry);
            CountryLablel.WidthRequest = COUNTRY_LABEL_WIDTH;
            CountryLablel.HorizontalOptions = LayoutOptions.Start;
            CountryLablel.HorizontalTextAlignment = TextAlignment.Center;
            CountryLablel.VerticalTextAlignment = TextAlignment.Center;
            CountryLablel.BorderWidth = 1;
            CountryLablel.BorderColor = Theme.ColorTextGray;
            CountryLablel.CornerRadius = 5;
            CountryLablel.AddTap(async obj =>
            {
                if (RequestCountry != null)
                {
                    // A null RequestCountry or a null result leaves the region and label as they
                    // were.
                    var resutls = await RequestCountry();
                    if (resutls != null)
                    {
                        DefaultCountry = resutls.Value;
                        CountryLablel.Text = $"+{resutls.Key}";
                        PhoneInput?.ValidateNextIcon();
                    }
                }
            });
        }

        public void HideIcon()
        {
            PhoneInput.HideIcon();
        }

        /// <summary>
        /// Toggles the country label, the entry and the entry's inner text field together, so the
        /// code cannot be changed while input is off.
        /// </summary>
        public void SetEnable(bool isEnable)
        {
            CountryLablel.IsEnabled = isEnable;
            PhoneInput.IsEnabled = isEnable;
            PhoneInput.TextEntry.IsEnabled = isEnable;
        }
    }
}
