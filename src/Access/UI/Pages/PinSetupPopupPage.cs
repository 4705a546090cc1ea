/*
 * Shows a popup where the user picks a reader and then sees that reader's one-time PIN in an
 * alert. The constructor places a header, a reader picker and a close button in a frame inside a
 * scroll view. The picker's selection callback either uses the PIN already stored on the chosen
 * reader or, when isShowPin is false, fetches one from the server through RequestAndShowOtpPin.
 * Both paths pop the topmost popup before the alert appears, so making a selection dismisses this
 * page. Exceptions routed to this page as a listener are passed on to the listener from
 * GetListener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.Utils;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Cyteno.Core.Services;
using Xamarin.Forms;
using com.cyrodor.Access.Server;
using static App.Access.ListenerRegistry;

namespace com.cyrodor.Access.UI.Pages
{
    public class PinSetupPopupPage : PopupPage, IListener
    {
        public PinSetupPopupPage(IList<Reader> readerList, bool isShowPin = false, long userId = -1)
        {
            CloseWhenBackgroundIsClicked = true;

            // set content
            var header = Draritia.Core.UI.Utils.UI.Label("pin.setup.header.title", TranslationData.PIN_SETUP_SENSOR_SUPPORT_OTP, "Label.Header");
			header.VerticalOptions = LayoutOptions.Center;
			header.HorizontalOptions = LayoutOptions.Center;
            header.FontAttributes = FontAttributes.Bold;

            // Picker entries map each reader ID to its display name; ToDictionary throws if two
            // readers share an ID.
            var readerData = readerList.ToDictionary(k => k.ID, v => v.GetName());
            var picker = UtilsHelper.CreatePicker("pin.setup.reader.list", readerData,
                -1, async (newSelected) =>
                {
                    if (isShowPin)
                    {
                        // A reader whose OtpPin is null yields an empty string through ?. and ??.
                        // That case is only logged, so the popup stays open and no alert appears.
                        var pin = readerList
                                .Where(r => r.ID == newSelected)
                                .FirstOrDefault().OtpPin?.ToString() ?? "";

						if (string.IsNullOrEmpty(pin))
						{
                            Log.Debug("PinSetupPopupPage", "reader.OtpPin is null or pin is empty");
						}
						else
						{
                            await showPin(pin);
						}
                    }
					else
					{
                        // In server mode, a new PIN is requested every time the selection changes,
                        // using the selected reader's ID.
                        await RequestAndShowOtpPin(newSelected, userId);
					}
                               
                    return int.MinValue;
                }, this, false, TranslationData.PIN_SETUP_CHOOSE_SENSOR, PickerParams.Title, "") as GenericSelectedPicker<Access.Utils.PickerValue>;
            picker.VerticalOptions = LayoutOptions.Center;
            picker.HorizontalOptions = LayoutOptions.Center;

            var close = Draritia.Core.UI.Utils.UI.Button("pin.setup.close", TranslationData.CLOSE, async (sender, e) => await PopupNavigation.Instance.PopAsync(false), null);

            var content = new StackLayout()
            {
                IsClippedToBounds = true,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 5),
                Spacing = 20,
                Children =
                {
                    header,
                    picker,
                    close,
                }
            };

            var frame = new Frame
            {
                Margin = 15,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,
                Content = content
            };


            var absoluteLayout = new AbsoluteLayout
            {
                Children =
                {
                    frame
                }
            };

            var scrollView = new ScrollView() {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center, Content =  absoluteLayout};
            Content = scrollView;
        }

		/// <summary>
		/// Posts the reader ID to the OTP code endpoint and shows the response body as the PIN.
		/// Because the cleanup runs in finally, the indicators are removed and the top popup is
		/// closed even when the request fails. In that case the exception reaches the caller and no
		/// alert is shown.
		/// </summary>
		public static async Task RequestAndShowOtpPin(long readerId, long userId = -1)
		{
            var toaster = Loading.ShowToaster("pin.setup.waiting", TranslationData.LOADING, "");
            Loading.ShowLoading();
            // Only the reader ID goes into the request body.
            var data = new Dictionary<string, dynamic>()
            {
                ["readerId"] = readerId
            };
            string responseString;
            try
            {
                var response = await ApiServerUtil.GetServer().PostAsync(AccessServerApi.OTP_CODE_API, data);

                // The response is disposed when this block exits, so its body must be read before
                // then. An error status throws, so its body is never shown as the PIN.
                using var httpResponseMessage = ((HttpWebResult)response).Response as HttpResponseMessage;
                httpResponseMessage.EnsureSuccessStatusCode();
                responseString = await httpResponseMessage.Content.ReadAsStringAsync();
            }
            finally
            {
                // The toaster and loading indicator are hidden around the pop, so no spinner is
                // left over the page behind.
                toaster.Hide();
                await PopupNavigation.Instance.PopAsync(false);
                Loading.HideLoading();
            }
            // The alert runs only after the try block has completed, which is the only way
            // responseString gets assigned.
            await Loading.AlertAsync(responseString, TranslationData.OTP_PIN, TranslationData.OK, false, typeIcon: "ic_info.png");

        }

		/// <summary>
		/// Closes the popup first so the alert is shown over the page beneath it rather than over
		/// the picker.
		/// </summary>
		private static async Task showPin(string pin)
        {
            await PopupNavigation.Instance.PopAsync(false);
            await Loading.AlertAsync(pin, TranslationData.OTP_PIN, TranslationData.OK, false, true, "ic_info.png");
        }

        /// <summary>
        /// Ignores showUI and always passes false, so errors forwarded from here never request UI
        /// from the target listener.
        /// </summary>
        public async Task<bool> ExceptionHandled(Exception error, bool showUI = false)
        {
            return await (GetListener()).ExceptionHandled(error, false);
        }
    }
}
