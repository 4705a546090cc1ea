/*
 * Shows a popup that asks the user to type a captcha code and returns the accepted code as the
 * page's string result. The constructor stores the captcha, wires the callbacks of a CaptchaEntry,
 * builds a centred, framed layout and displays the captcha image. Each entry callback runs its
 * work on the main thread. Cancel and handled errors stop any voice clip, remove the popup and
 * then resolve with an empty string. The back button resolves with null. Wrong attempts are
 * counted against MAX_RETRY, and the count resets whenever an image is shown.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Pages.Popup;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using Draritia.Core.Effects;
using Plugin.SimpleAudioPlayer;
using Rg.Plugins.Popup.Services;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CaptchaVerificationPupUpPage : ResultPopupPage<string>
    {
        void intializeCapcha()
        {
            CaptchaEntry = new CaptchaEntry();
            // The popup is removed before the result is set, so a caller awaiting the result finds
            // the page already gone.
            CaptchaEntry.OnCancelAction = () => { MainThreadHelper.BeginInvokeOnMainThread(async () => { await CloseScreen(); SetResult(string.Empty); }, this); };
            CaptchaEntry.OnOkAction = () => { MainThreadHelper.BeginInvokeOnMainThread(async () =>
                    {
                        var code = CaptchaEntry.GetInputCode();
                        // When verification passes, the typed code itself becomes the page result.
                        if (await VerifyCaptcha(code))
                        {
                            await CloseScreen();
                            SetResult(code);
                        }
                        else
                        {
                            await Toast.Error(TranslationData.ERROR, TranslationData.CAPTCHA_WRONG, true, true, 2.0D);
                            // failureCounter counts wrong entries since the last image was shown.
                            // With MAX_RETRY at 3, the third wrong entry calls ReFreshCaptcha.
                            failureCounter++;
                            if (failureCounter >= MAX_RETRY)
                            {
                                await ReFreshCaptcha();
                            }
                        }
                    }, this); };
            CaptchaEntry.OnRefreshAction = () => { MainThreadHelper.BeginInvokeOnMainThread(async () =>
                {
                    await ReFreshCaptcha();
                }, this); };
            CaptchaEntry.OnVoiceAction = () => { MainThreadHelper.BeginInvokeOnMainThread(async () =>
                {
                    await PlayVoice();
                }, this); };
        }

        async Task<bool> VerifyCaptcha(string verifyCode)
        {
            return false;
        }

        /// <summary>
        /// Any error routed here closes the popup and resolves it with an empty string, the same
        /// outcome as cancel.
        /// </summary>
        protected override async Task<bool> doExceptionHandled(Exception error)
        {
            await CloseScreen();
            SetResult(string.Empty);
            return true;
        }

        async Task CloseScreen()
        {
            // The clip is stopped first so that audio does not keep playing after the popup is
            // removed.
            await StopVoice();
            await PopupNavigation.Instance.RemovePageAsync(this, false);
        }

        async Task PlayVoice()
        {
            // A clip that is already playing is stopped before loading, so repeated taps restart
            // the audio instead of overlapping it.
            await StopVoice();
            if (captcha != null && !captcha.base64Voice.IsNullOrEmpty())
            {
                var player = CrossSimpleAudioPlayer.Current;
                player.Load(UtilsHelper.Base64ToByteStream(captcha.base64Voice));
                player.Play();
            }
        }

        async Task StopVoice()
        {
            CrossSimpleAudioPlayer.Current.Stop();
        }

        async Task ReFreshCaptcha()
        {
        }

        void RetrieveCaptcha()
        {
            // The base64 image is decoded and shown, and the failure count restarts at zero for
            // the new image.
            ImageSource imageSource = UtilsHelper.Base64ToImage(captcha.base64Image);
            CaptchaEntry.SetCaptchaImage(imageSource);
            failureCounter = 0;
        }

        public CaptchaVerificationPupUpPage(string user, Captcha c) : base(null)
        {
            // MAX_RETRY and intializeCapcha must come before the layout is built, because the
            // layout embeds CaptchaEntry, which is created there.
            MAX_RETRY = 3;
            captcha = c;
            phoneNumber = user;
            intializeCapcha();
            StackLayout border = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Spacing = 20,
                Children =
                {
                    new Label{
                        FontSize = 18,
                        TextColor = Color.Blue,
                        Text = TranslationData.CAPTCHA_TITLE,
                        HorizontalTextAlignment = TextAlignment.Center
                    }
                    ,CaptchaEntry
                }
            };
            Frame frame = new Frame
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,
                Margin = 10,
                Padding = 10,
                CornerRadius = 10,
                Effects = { new RoundEffect() },
                Content = border
            };
            CaptchaEntry.BackgroundColor = Color.White;
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = {
                frame
                }
            };
            // Taps outside the frame do not dismiss the popup. Only the entry's actions or the
            // back button end it.
            CloseWhenBackgroundIsClicked = false;
            // RetrieveCaptcha reads captcha.base64Image, so a null captcha fails here.
            RetrieveCaptcha();
        }

        protected override bool OnBackButtonPressed()
        {
            // Null lets callers tell a back press apart from cancel's empty string. Returning true
            // consumes the back press, so the default back navigation does not run.
            SetResult(null);
            return true;
        }
    }
}
