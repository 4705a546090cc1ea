/*
 * Drives the sign-in screen's animations and login flow for the partial CredentialPage. It sizes
 * the logo containers for each platform, slides and shrinks the animation icon before showing the
 * center panel, and opens modal pages for country codes, captcha and help. onLogin hands doLogin a
 * lambda that reads a failed-attempt count by email or phone. When that count is -1 or at least 5,
 * the lambda cancels a shared token source and either throws or shows a locked-account popup.
 * setResult remembers a non-null user's name in preferences before completing the page result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Plugin.SimpleAudioPlayer;
using PhoneNumbers;
using Plugin.Messaging;
using Rg.Plugins.Popup.Services;
using Cyteno.Core.Services;
using Cyteno.Core.Utils;
using Cyteno.Core.Extensions;
using Polly;
using System.Threading;
using System.Security.Cryptography;
using Xamarin.Forms;
using Xamarin.Essentials;
using MessagingCenter = Xamarin.Forms.MessagingCenter;
using RES = com.cyrodor.Access.Const.RES;
using Device = Xamarin.Forms.Device;
using com.cyrodor.Access.CoreUtils;
// ReSharper disable AssignmentInsteadOfDiscard

namespace com.cyrodor.Access.UI.Pages
{
    public partial class CredentialPage : ContentPageAsync<com.cyrodor.Access.Models.User>
    {
        

        private async Task adjustSize()
        {
            // iOS gets 180 and every other platform 150, so one width is shared by all three
            // containers, and any container that is still null is skipped.
            var width = Device.RuntimePlatform == "iOS" ? 180 : 150;
            if (iLogoContainer != null)
            {
                iLogoContainer.WidthRequest = width;
            }
            if (slIcon != null)
            {
                slIcon.WidthRequest = width;
            }
            if (slAnimationIcon != null)
            {
                slAnimationIcon.WidthRequest = width;
            }

        }
        private async Task centerPartRunAnimation(bool isDone, int index)
        {
            // The login button is enabled only when the animation reports done.
            LoginButton.IsEnabled = isDone;

            try
            {
                // Activation completion runs only for step index 6, so the help flow's call with
                // index 100 enables the button without completing activation.
                if (isDone && index == 6)
                {
                    await ActivationEntryCompleted();
                }
            }
            catch (Exception e)
            {
                // The exception is logged and handed to ExceptionHandled instead of being
                // rethrown, so callers see a normal completion.
                Log.Debug(TagLog, $"activationEntry Completed exception: {e.Message} ==== {e.StackTrace}");
                await ExceptionHandled(e);
            }

        }
        private async Task centerPartInitialAnimation()
        {
            var toTranslateY = Device.RuntimePlatform == "iOS" ? -260 : -220;
            // The translate is not awaited, so it runs alongside the equally long scale, and the
            // panels appear only once the scale finishes.
            animationIcon.TranslateTo(0, toTranslateY, 1000, com.cyrodor.Access.Const.RES.ANIMATION_ICON_EASING);
            await animationIcon.ScaleTo(0.5, 1000, com.cyrodor.Access.Const.RES.ANIMATION_ICON_EASING);

            slCenter.IsVisible = true;
            walletLabelStack.IsVisible = true;
        }

        private async Task<PhoneExt> onSelectCountryCode()
        {
            var page = new ListPhoneExtPage(true, "US");

            await Navigation.PushModalAsync(page);
            // This waits for the modal page's result; a null result returns null without popping
            // the modal here.
            var action = await page.Result;

            if (action != null)
            {
                await Navigation.PopModalAsync();
                return action;
            }
            else
            {
                return null;
            }
        }

        
        // Use this during hand shake process to see if need captcha
        private async Task<string> getCaptcha(string user, Captcha captcha)
        {

            // An empty user or a key of zero or less skips the popup and yields an empty string.
            if (user.IsNullOrEmpty() || captcha.key <= 0)
            {
                return string.Empty;
            }

            var page = new CaptchaVerificationPupUpPage(user, captcha);

            // The push is posted to the main thread and not awaited; the method waits only on the
            // page's result.
            Device.BeginInvokeOnMainThread(async () => await PopupNavigation.Instance.PushAsync(page));

            var result = await page.Result;

            // A null or empty result is normalized to string.Empty.
            return result.IsNullOrEmpty() ? string.Empty : result;
        }
        
        /// <summary>
        /// sign in and check auth code
        /// </summary>
        /// <param name="credential"></param>
        /// <exception cref="Exception"></exception>
        private async Task onLogin(Credential credential)
        {
            if (credential != null)
            {
                currentIdentity = credential.ApiUserName;
                var cts = new CancellationTokenSource();
                var result = await doLogin((async () =>
                {

                    int attempCount = 0;
                    // A username containing "@" is treated as an email, and anything else,
                    // including null, is looked up by phone.
                    if (credential.ApiUserName != null && credential.ApiUserName.Contains("@"))
                    {
                        attempCount = await GetAttemptCountByEmailAsync(cts);
                    }
                    else
                    {
                        attempCount = await GetAttemptCountByPhoneAsync(cts);
                    }

                    if (attempCount == -1)
                    {
                        // Cancelling before throwing stops any work that still shares this token
                        // source.
                        cts.Cancel();
                        throw new Exception(TranslationData.ERROR_REGISTRATION_INVALID);
                    }
                    else if (attempCount >= 5)
                    {
                        cts.Cancel();
                        // From 5 attempts upward the account is shown as locked on the main
                        // thread, and the lambda returns null.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            PopupNavigation.Instance.PushAsync(new PopupLogin(
                                TranslationData.ACCOUNT_LOCKED
                                , string.Format(TranslationData.ERROR_ACCOUNT_LOCKED, AccessUtilities.DateFormats.SupportEmail)
                                , TranslationData.GOT_IT));
                        });
                        return null;
                    }

                    // Below the lock threshold the lambda also returns null.
                    return null;
                }));
                // setResult ignores a null user, so no preference is written when no user came
                // back.
                setResult(result);
            }
        }
        
        protected void setResult(User user)
        {
            if (user != null)
            {
                var lastResult = Preferences.Get(RES.LAST_LOGGED_IN_USER, null);
                if (lastResult != null)
                {
                    // Any previous entry is removed first, then overwritten with the current
                    // user's name.
                    Preferences.Remove(RES.LAST_LOGGED_IN_USER);
                }
                Preferences.Set(RES.LAST_LOGGED_IN_USER, user.UserName);
                // Both branches call SetResult exactly once, whether or not a main page exists.
                if (Application.Current.MainPage == null)
                {
                    SetResult(user);
                    return;
                }

                SetResult(user);
            }
        }

        private Task centerPartExitAnimationAsync(bool isDone, int index, bool doorProcessOpen = false)
        {
            // This call is not awaited, and its own try/catch keeps activation failures from
            // escaping the discarded task.
            centerPartRunAnimation(isDone, index);
            if (isDone)
            {
                keyboardWillAppeared();
            }

            return centerPartInitialAnimation();
        }

        private async void onClickHelp(object sender, EventArgs e)
        {
            // Run is not awaited, and each click passes a fresh Context to the rate limiter.
            Validator.RateLimiter.Run(async () =>
            {
                await centerPartInitialAnimation();
                await Task.Delay(RES.INITIAL_ANIMATION_DURATION);
                await Navigation.PushModalAsync(
                    new DefaultContainer(new CyroDor.UI.Pages.SettingPage(), TranslationData.LOGIN_HELP), false);
                // After the help modal is pushed, the exit animation re-enables login without
                // activation.
                await centerPartExitAnimationAsync(true, 100);
            }, new Context());
        }

        bool isBackOptions()
        {
            // Returns true only when no modal pages are on the stack.
            int count = Navigation.ModalStack.Count;
            return !(count > 0);
        }
    }
}
