/*
 * Runs the application's credential validation flow and handles the errors around it.
 * StartValidationAsync stops early on a jailbroken device and lets one run at a time through the
 * bms flag guarded by bmk. It shows the splash screen once, then validates through C. It either
 * continues with the found user or reports the error through a handler taken from bnx. The other
 * methods handle specific error codes, act on deep links and run a modal passcode page that
 * returns its user.
 */
using System;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Pages.Passcode;
using Cyteno.Core.Extensions;
using Xamarin.Essentials;

namespace A
{
    public partial class dc : Draritia.Core.Application
    {
        private async Task<CredentialPage> GetCredentialPageAsync()
        {
            return null;
        }

        /// <summary>
        /// Returns true only for codes 538 or 539, even when no matching account is found. A null
        /// error or any other code returns false and makes no call.
        /// </summary>
        private async Task<bool> HandleAccountErrorAsync(D error, Account account)
        {
            if (error == null)
            {
                return false;
            }
            bool handled = false;
            if ((int)error.A() == 538 || (int)error.A() == 539)
            {
                if (account != null)
                {
                    await d().A(account, default(CancellationToken));
                }
                else
                {
                    // Without an account, the first stored user whose Account equals the error's
                    // account is used; if none matches, nothing is called.
                    var user = global::a.G.M().GetAll(u => Equals(u.Account, error.a())).FirstOrDefault();
                    if (user?.Account != null)
                    {
                        await d().A(user.Account, default(CancellationToken));
                    }
                }
                handled = true;
            }
            return handled;
        }

        private async Task StartValidationAsync(Credential credential, bool showError)
        {
            if (await global::A.X.GetInstance().CheckJailbroken(null))
            {
                B("EciiText.BI");
                return;
            }
            B("EciiText.Bi");
            await ag();
            bool isInitializing = false;
            // The outer test skips the lock when a run is already going. The inner test under bmk
            // lets only one caller set bms, and any concurrent caller returns below.
            if (!bms)
            {
                lock (bmk)
                {
                    if (!bms)
                    {
                        isInitializing = true;
                        bms = true;
                    }
                }
            }
            if (!isInitializing)
            {
                B("EciiText.BJ");
                return;
            }
            Q blockInstance = global::A.K.a<Q>(this);
            // The config flag is set even when a virtual device with platform "ios" skips the
            // splash, so the splash is never retried.
            if (!blockInstance.getConfig().SplashScreenHasShowed)
            {
                if (!(Xamarin.Forms.Device.RuntimePlatform == "ios" &&
                    DeviceInfo.DeviceType == DeviceType.Virtual))
                {
                    await SplashScreen.StartSplashScreen(c()?.Navigation);
                }
                blockInstance.getConfig().SplashScreenHasShowed = true;
            }
            try
            {
                var state = await ag();
                // Validation runs only while bmy is false and ag reports a state other than 0.
                if (!bmy && (int)state != 0)
                {
                    // bod is true only from when C returns until the finally block clears it.
                    bod = false;
                    d validationResult = await C(credential);
                    bod = true;
                    User user = validationResult.a();
                    // bmy is checked again because it may change during the await on C.
                    if (!bmy && user != null && D() == null)
                    {
                        global::A.o.a();
                        if (!AppPackageExtension.IsAdminApp(Cyteno.Core.Services.Device.Info.AppPackageType))
                        {
                            A(false);
                        }
                        global::A.H.a(an, null);
                    }
                    else if (user == null && showError && validationResult.b())
                    {
                        // Errors are reported only when showError is set, no user came back and
                        // validationResult.b() is true.
                        Exception error = validationResult.B();
                        // The handler under global::A.c.d is the fallback, and one registered for
                        // the result's own key replaces it.
                        D handler = bnx[global::A.c.d];
                        if (bnx.ContainsKey(validationResult.A()))
                        {
                            handler = bnx[validationResult.A()];
                        }
                        // Only handler codes 235 or 429 get the exception attached.
                        bool isKnownError = (int)handler.A() == 235 || (int)handler.A() == 429;
                        if (error != null && isKnownError)
                        {
                            handler.A(error);
                        }
                        // The failure tag holds the code as a number string, e.g. 429 gives "429",
                        // and also as handler.A().ToString().
                        var tagResult = new global::a.C();
                        tagResult.A(EventResult.Fail);
                        tagResult.A(((int)handler.A()).ToString());
                        tagResult.a(handler.A().ToString());
                        tagResult.B("EciiText.BA");
                        global::A.Z.endAppTag(tagResult);
                        A((int)handler.A(), handler.a(), handler.B(), handler.b());
                    }
                }
            }
            finally
            {
                // Clearing bms here means a throwing C or ag cannot leave every later call stuck
                // at the guard.
                bod = false;
                bms = false;
            }
            B("EciiText.BK");
        }

        private async Task HandleDeepLinkAsync(object deepLink)
        {
            global::B.j.c(false);
            // A credential link authenticates at once. A plain link is only stored in bmp and not
            // run here, and other objects get only the call above.
            if (deepLink is global::e.h credentialLink)
            {
                await global::B.Q.AuthenticateWithCredential(credentialLink.a(), credentialLink.A(), default(OpenDoorType), null, false);
                return;
            }
            var link = deepLink as global::e.H;
            if (link != null)
            {
                bmp = () =>
                {
                    a(link.A());
                    a(new global::e.M());
                    A(link.A());
                    return Task.CompletedTask;
                };
            }
        }

        private async Task<User> ValidateLocalLoginAsync(PassCodeModel model, ResourceManager resources, bool cancelable)
        {
            PassCodeModel page;
            // With no model, a WalletResetCredentialPage is built from localized strings.
            if (model == null)
            {
                var title = resources.GetString("LocalDeviceLoginValidateTitle");
                var message = resources.GetString("LocalDeviceLoginLogInToCyrodor");
                page = new WalletResetCredentialPage(title, message, cancelable);
            }
            else
            {
                page = model;
            }
            await A(page, false, cancelable);
            // The modal is popped only after the page's Result completes.
            var user = await page.Result;
            await MainPage.Navigation.PopModalAsync();
            return user;
        }

        private async Task HandleSessionErrorAsync(D error, bool relogin)
        {
            // The error is shown before the follow-up call.
            await global::A.H.a(() =>
            {
                A((int)error.A(), error.a(), error.B(), error.b());
                return Task.CompletedTask;
            }, null);
            // Only code 556 with relogin passes a callback to A, and every other case passes null.
            if ((int)error.A() == 556 && relogin)
            {
                await A(default(CancellationToken), () => Task.CompletedTask);
            }
            else
            {
                await A(default(CancellationToken), null);
            }
            u();
        }
    }
}
