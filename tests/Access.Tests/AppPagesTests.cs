using System;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Controls.Converters;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Pages.Popup;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;
using static Cyrodor.ZalleRix.CardSimLib.Proto.BitTransformation;

namespace Access.Tests
{
    /// <summary>
    /// The mappings of the converters the pages bind through (UI/Controls/Converters).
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
            // A toggle of another value turned off leaves the chosen value to its own toggle.
            Assert.Same(Binding.DoNothing, converter.ConvertBack(false, typeof(DayOfWeek), null, null));
        }

        [Fact]
        public void AltitudeTextThatIsNotANumberLeavesTheAltitude()
        {
            Assert.Same(Binding.DoNothing, new AltitudeToString().ConvertBack("12,,5m", typeof(double), null, null));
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

    /// <summary>
    /// The confirm popups the pages ask the user through (CyroDor ConfirmPopupPage and the
    /// wallet variant), the command the pages bind their buttons to (UI/CustomCommand.cs), the
    /// reader's OTP PIN request (PinSetupPopupPage), and the sensor and transformation tables of
    /// the installer screens.
    /// </summary>
    [Collection("Forms")]
    public class AppPopupsTests
    {
        static AppPopupsTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            if (Application.Current == null)
                new Application();
            // The platform service an alert asks whether the app is in the background.
            DependencyService.Register<Platform.IPlatformService, com.cyrodor.Access.Droid.Services.ShareAppServiceDroid>();
        }

        private static async Task<T> pushed<T>(Func<T, bool> match) where T : Rg.Plugins.Popup.Pages.PopupPage
        {
            for (int i = 0; i < 100; i++)
            {
                var page = PopupNavigation.Instance.PopupStack.OfType<T>().LastOrDefault(match);
                if (page != null)
                {
                    page.SendAppearing();
                    return page;
                }
                await Task.Delay(50);
            }
            throw new TimeoutException();
        }

        private static T find<T>(Element root, Func<T, bool> match) where T : Element
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is T found && match(found))
                    return found;
                var inner = find(child, match);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        private static Button button(Element root, string text)
        {
            return find<Button>(root, b => b.Text == text);
        }

        private static async Task<T> within<T>(Task<T> task)
        {
            Assert.Same(task, await Task.WhenAny(task, Task.Delay(5000)));
            return await task;
        }

        [Theory]
        [InlineData("Yes", true)]
        [InlineData("No", false)]
        public async Task ConfirmAnswersWhichButtonWasTapped(string tapped, bool accepted)
        {
            var message = "confirm " + tapped;
            var answer = ConfirmPopupPage.ShowConfirm("title", message, "Yes", "No");

            var page = await pushed<ConfirmPopupPage>(p => p.Message == message);
            button(page, tapped).SendClicked();

            Assert.Equal(accepted, await within(answer));
            Assert.DoesNotContain(page, PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public void OnlyTheAcceptButtonsCountAsYes()
        {
            Assert.True(PopupResult.Accept.isAccepted());
            Assert.True(PopupResult.Other.isAccepted());
            Assert.False(PopupResult.Cancel.isAccepted());
            Assert.False(PopupResult.Close.isAccepted());
        }

        [Fact]
        public async Task ASecondTapWhileClosingGivesNoSecondAnswer()
        {
            int answers = 0;
            var closed = new TaskCompletionSource<PopupResult>();
            ConfirmPopupPage.Show("title", "tap twice", "Yes", "No", (sender, result) =>
            {
                answers++;
                closed.TrySetResult(result);
            });

            var page = await pushed<ConfirmPopupPage>(p => p.Message == "tap twice");
            var reject = button(page, "No");
            reject.SendClicked();
            reject.SendClicked();

            Assert.Equal(PopupResult.Cancel, await within(closed.Task));
            await Task.Delay(200);
            Assert.Equal(1, answers);
        }

        [Fact]
        public async Task TheBackButtonAnswersAConfirmAsNotAccepted()
        {
            var answer = ConfirmPopupPage.ShowConfirm("title", "press back", "Yes", "No");

            var page = await pushed<ConfirmPopupPage>(p => p.Message == "press back");
            Rg.Plugins.Popup.Popup.SendBackPressed();

            Assert.False(await within(answer));
            Assert.DoesNotContain(page, PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public async Task TheWalletConfirmPopupAnswersThroughItsOwnView()
        {
            var closed = new TaskCompletionSource<PopupResult>();
            var page = new ConfirmPopupWalletPage { Title = "wallet", Message = "wallet confirm", AcceptButton = "Go", RejectButton = "Back" };
            page._resultHandler = (sender, result) => closed.TrySetResult(result);
            await PopupNavigation.Instance.PushAsync(page);
            page.SendAppearing();

            button(page, "Go").SendClicked();

            Assert.Equal(PopupResult.Accept, await within(closed.Task));
        }

        [Fact]
        public async Task ACommandOnAControlRunsOnceAtATimeAndUnlocksEvenAfterAFailure()
        {
            int runs = 0;
            var gate = new TaskCompletionSource<bool>();
            var command = new CustomCommand(async parameter =>
            {
                runs++;
                if (!await gate.Task)
                    throw new InvalidOperationException("run failed");
            });
            var control = new Button();

            command.Execute(control);
            command.Execute(control);
            Assert.Equal(1, runs);

            gate.SetResult(false);
            await Task.Delay(100);
            command.Execute(control);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void ACommandWithoutAControlIsNotLocked()
        {
            int runs = 0;
            var gate = new TaskCompletionSource<bool>();
            var command = new CustomCommand(async parameter =>
            {
                runs++;
                await gate.Task;
            });

            command.Execute(null);
            command.Execute("text");
            Assert.Equal(2, runs);
            gate.SetResult(true);
        }

        [Fact]
        public void AReaderRowShowsTheReadersFriendlyName()
        {
            var row = new com.cyrodor.Access.UI.Controls.ListReaderCell { BindingContext = new Reader { Name = "Reader 1", FriendlyName = "Front door" } };
            Assert.NotNull(find<Label>(row.View, l => l.Text == "Front door"));
        }

        [Fact]
        public async Task PoppingToAPageTypeNotOnTheStackStopsAtTheRoot()
        {
            var root = new Xamarin.Forms.ContentPage();
            var navigation = new CustomNavigationPage(root);
            await navigation.PushAsync(new Xamarin.Forms.ContentPage());

            Assert.Null(await within(navigation.PopAsyncTo(typeof(TabbedPage), false)));
            Assert.Same(root, navigation.CurrentPage);
        }

        [Fact]
        public async Task RemovingPagesToATypeTwiceOnTheStackKeepsTheUpperOne()
        {
            var navigation = new CustomNavigationPage(new Xamarin.Forms.ContentPage());
            var upper = new Xamarin.Forms.ContentPage();
            await navigation.PushAsync(upper);

            Assert.Same(upper, navigation.RemovePageTo(typeof(Xamarin.Forms.ContentPage)));
            for (int i = 0; i < 100 && navigation.CurrentPage != upper; i++)
                await Task.Delay(20);
            Assert.Same(upper, navigation.CurrentPage);
        }

        [Fact]
        public async Task RemovingPagesToATypeNotOnTheStackLeavesTheStack()
        {
            var root = new Xamarin.Forms.ContentPage();
            var navigation = new CustomNavigationPage(root);
            var upper = new Xamarin.Forms.ContentPage();
            await navigation.PushAsync(upper);

            Assert.Null(navigation.RemovePageTo(typeof(TabbedPage)));
            await Task.Delay(100);
            Assert.Equal(new Page[] { root, upper }, navigation.Navigation.NavigationStack);
        }

        [Fact]
        public async Task RemovingPagesToTheTypeOfTheTopPageKeepsThePagesBelow()
        {
            var root = new Xamarin.Forms.ContentPage();
            var navigation = new CustomNavigationPage(root);
            var middle = new Xamarin.Forms.ContentPage();
            var top = new com.cyrodor.Access.UI.Pages.ContentPage(false);
            await navigation.PushAsync(middle);
            await navigation.PushAsync(top);

            Assert.Same(top, navigation.RemovePageTo(top.GetType()));
            await Task.Delay(100);
            Assert.Equal(new Page[] { root, middle, top }, navigation.Navigation.NavigationStack);
        }

        [Fact]
        public async Task AfterRemovingPagesTheCallbackRunsOnTheThreadThatAsked()
        {
            var navigation = new CustomNavigationPage(new Xamarin.Forms.ContentPage());
            await navigation.PushAsync(new Xamarin.Forms.ContentPage());
            var ranOn = new TaskCompletionSource<System.Threading.Thread>();

            using (var ui = new SensorConfigurationValueTests.UiThread())
            {
                ui.Post(unused => navigation.RemovePageTo(typeof(Xamarin.Forms.ContentPage), () => ranOn.TrySetResult(System.Threading.Thread.CurrentThread)), null);

                Assert.Same(ui.Thread, await within(ranOn.Task));
            }
        }

        [Fact]
        public async Task AProgressPopupShowsTheRoundedPercentWithItsStepText()
        {
            var progress = new LoadingPopupPage("Syncing", null, true) { extraText = " (3/7)" };
            progress.PercentComplete = 42.6;

            Label percent = null;
            for (int i = 0; i < 100 && percent == null; i++)
            {
                percent = find<Label>(progress, l => l.Text == "43% (3/7)");
                await Task.Delay(20);
            }
            Assert.NotNull(percent);
            Assert.Equal("Syncing", progress.GetId());
            Assert.Equal("LoadingPopupPage", new LoadingPopupPage(null, null, false).GetId());
        }

        [Fact]
        public async Task AnOtpPinErrorAnswerIsNotShownAsThePinAndTheLoadingCloses()
        {
            var url = "http://127.0.0.1:" + ServerClientTests.FreePort();
            var server = new System.Net.HttpListener();
            server.Prefixes.Add(url + "/");
            server.Start();
            _ = server.GetContextAsync().ContinueWith(t =>
            {
                t.Result.Response.StatusCode = 404;
                t.Result.Response.OutputStream.Write(System.Text.Encoding.UTF8.GetBytes("no such reader"));
                t.Result.Response.Close();
            });
            Configuration.Get().ServerUrl = url;
            try
            {
                var request = PinSetupPopupPage.RequestAndShowOtpPin(5);

                Assert.Same(request, await Task.WhenAny(request, Task.Delay(5000)));
                await Assert.ThrowsAsync<System.Net.Http.HttpRequestException>(() => request);
                Assert.DoesNotContain(PopupNavigation.Instance.PopupStack, p => p is LoadingPopupPage);
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public async Task AnOtpPinRequestThatFailsClosesTheLoading()
        {
            Configuration.Get().ServerUrl = "http://127.0.0.1:" + ServerClientTests.FreePort();

            var request = PinSetupPopupPage.RequestAndShowOtpPin(5);

            Assert.Same(request, await Task.WhenAny(request, Task.Delay(5000)));
            await Assert.ThrowsAsync<System.Net.Http.HttpRequestException>(() => request);
            Assert.DoesNotContain(PopupNavigation.Instance.PopupStack, p => p is LoadingPopupPage);
        }

        [Theory]
        [InlineData(SensorType.GATE, "sensor_parking.png")]
        [InlineData(SensorType.DOOR_STRIKE, "sensor_door_strike.png")]
        [InlineData(SensorType.WORKSTATION, "sensor_workstation.png")]
        [InlineData(SensorType.READER, "sensor_door.png")]
        public void AReaderShowsTheImageOfItsSensorType(SensorType type, string image)
        {
            var converter = new SensorTypeToImage();
            Assert.Equal(image, converter.Convert(new Reader { SensorType = type }, typeof(string), null, null));
            Assert.Equal(string.Empty, converter.Convert(null, typeof(string), null, null));
        }

        /// <summary>
        /// The tutorial (UserGuidePage, as App.Session and the about page open it): the first show
        /// after the splash hides the back button; the last step empties and disables the skip item,
        /// and swiping back brings it back.
        /// </summary>
        [Fact]
        public void TheTutorialsLastStepTurnsItsSkipOffAndTheFirstShowHidesBack()
        {
            var guide = new UserGuidePage();
            Assert.False(guide.FindByName<Button>("BackButton").IsVisible);
            Assert.True(new UserGuidePage { ShowAfterFlashScreen = false }.FindByName<Button>("BackButton").IsVisible);

            guide.PageSelectedIndex = guide.Steps.Count - 1;
            Assert.True(guide.IsFinalStep);
            Assert.False(guide.ToolbarItems[0].IsEnabled);
            Assert.Equal("", guide.ToolbarItems[0].Text);

            guide.PageSelectedIndex = 0;
            Assert.False(guide.IsFinalStep);
            Assert.True(guide.ToolbarItems[0].IsEnabled);
        }

        [Fact]
        public void TransformationsAreTitledByTheirTranslation()
        {
            Assert.Equal(TranslationData.SENSOR_CONFIG_ADVANCED_TRANSFROMATION_ALGIRITH_CASI_TO_H10384, new TransformItem(TransformationAlgorithm.CasiToH10348).TitleString);
            Assert.Equal(TranslationData.SENSOR_CONFIG_ADVANCED_TRANSFROMATION_ALGIRITH_CSN_REVERSE_BYTES, new TransformItem(TransformationAlgorithm.CsnReverseBytes).TitleString);
            Assert.Null(new TransformItem(TransformationAlgorithm.AlgorithmUnknown).TitleString);
        }
    }
}
