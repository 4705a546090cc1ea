using System;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls.Converters;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The mappings of the converters the pages bind through (002 UI/Controls/Converters).
    /// </summary>
    public class AppPagesTests
    {
        private static object convert(IValueConverter converter, object value, object parameter = null)
        {
            return converter.Convert(value, typeof(object), parameter, System.Globalization.CultureInfo.InvariantCulture);
        }

        [Theory]
        [InlineData(0.0, "RSSI1.png")]
        [InlineData(-1.0, "RSSI1.png")]
        [InlineData(double.MaxValue, "RSSI1.png")]
        [InlineData(1.99, "RSSI4.png")]
        [InlineData(2.0, "RSSI3.png")]
        [InlineData(3.99, "RSSI3.png")]
        [InlineData(4.0, "RSSI2.png")]
        [InlineData(5.99, "RSSI2.png")]
        [InlineData(6.0, "RSSI1.png")]
        public void ReaderDistanceGivesItsSignalIcon(double distance, string icon)
        {
            Assert.Equal(icon, convert(new DistanceToRSSIImage(), distance));
        }

        [Theory]
        [InlineData("text", true)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void ErrorMessageIsShownOnlyWhenNotEmpty(string message, bool visible)
        {
            Assert.Equal(visible, convert(new IsNotEmptyConverter(), message));
            Assert.Equal(visible, convert(new StringEmptyToBoolean(), message));
            Assert.Equal(!visible, convert(new StringEmptyToBoolean(true), message));
        }

        [Fact]
        public void NonStringValueIsNotShownAsMessage()
        {
            Assert.Equal(false, convert(new IsNotEmptyConverter(), 5));
        }

        [Fact]
        public void EnumToBooleanMatchesTheTargetValueBothWays()
        {
            var converter = new EnumToBoolean<DayOfWeek>(DayOfWeek.Monday);
            var inverted = new EnumToBoolean<DayOfWeek>(DayOfWeek.Monday, false);

            Assert.Equal(true, convert(converter, DayOfWeek.Monday));
            Assert.Equal(false, convert(converter, DayOfWeek.Friday));
            Assert.Equal(false, convert(inverted, DayOfWeek.Monday));
            Assert.Equal(DayOfWeek.Monday, converter.ConvertBack(true, typeof(DayOfWeek), null, null));
            Assert.Equal(default(DayOfWeek), converter.ConvertBack(false, typeof(DayOfWeek), null, null));
        }

        [Fact]
        public void EmptyTextsFallBackToTheirDefault()
        {
            Assert.Equal("none", convert(new DefaultString("none"), null));
            Assert.Equal("none", convert(new DefaultString("none"), ""));
            Assert.Equal("abc", convert(new DefaultString("none"), "abc"));
            Assert.Equal(TranslationData.LICENSE_NOT_AVAILABLE, convert(new DeviceUUIDConverter(), ""));
            Assert.Equal("1234-ab", convert(new DeviceUUIDConverter(), "1234-ab"));
        }

        [Fact]
        public void MissingAvatarFileShowsTheDefaultAvatar()
        {
            var converter = new FileNameToImageSource();

            var fallback = (FileImageSource)convert(converter, "");
            var own = (FileImageSource)convert(converter, "me.png");

            Assert.Equal("defaultavatar.jpg", fallback.File);
            Assert.Equal("me.png", own.File);
            Assert.Equal("me.png", converter.ConvertBack(own, typeof(string), null, null));
        }

        [Fact]
        public void SelectionAndExpiryPickTheirColours()
        {
            Assert.Equal(1f, convert(new BoolToFloat(), true));
            Assert.Equal(0.5f, convert(new BoolToFloat(), false));
            Assert.Equal(1f, convert(new BoolToFloat(), "not a flag"));
            Assert.Equal(Color.LightSkyBlue, convert(new BoolToShadowColor(), true));
            Assert.Equal(Color.Transparent, convert(new BoolToShadowColor(), false));
            Assert.Equal(Color.Red, convert(new OverlayStringToColor(), TranslationData.EXPIRED));
            Assert.Equal(Color.Yellow, convert(new OverlayStringToColor(), "Active"));
            Assert.Equal(Color.Yellow, convert(new OverlayStringToColor(), null));
        }

        [Fact]
        public void PrivacyVersionIsShownAfterItsLabel()
        {
            Assert.Equal(TranslationData.ABOUT_PRIVACY_VERSION + " (2.1)", convert(new PrivacyVersionToString(), "2.1"));
        }
    }
}
