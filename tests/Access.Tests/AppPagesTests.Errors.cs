using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App.Auth;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Utils;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The server errors' handlers (A/ErrorHandler.cs with its table A/ErrorHandler.Table.cs):
    /// Handle runs the handler whose codes hold the error's code, and the generic alert follows
    /// only an unhandled error, and only when the caller asks for it. No user is signed in (the
    /// active user id is one that is not stored), so no handler reaches the App's sign-out.
    /// </summary>
    [Collection("Forms")]
    public class ErrorHandlerTests : IDisposable
    {
        /// <summary>Keeps the title and text of each notice shown (a toast goes to the notificator).</summary>
        private class NoticeRecorder : IToastNotificator
        {
            public readonly List<string> Notices = new List<string>();

            public Task<bool> Notify(AppMessageTypeSeverity type, string title, string description, TimeSpan duration)
            {
                lock (Notices)
                    Notices.Add(title + "|" + description);
                return Task.FromResult(true);
            }

            public bool IsShowing() => false;

            public void Dismiss() { }

            public void Hide() { }
        }

        private const string MESSAGE = "server-said-no";

        private readonly NoticeRecorder iNotices = new NoticeRecorder();
        private readonly IToastNotificator iPreviousNotificator;
        private readonly long iPreviousUser;

        static ErrorHandlerTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            // The language the notices are translated to, as MainApplication registers it.
            DependencyService.Register<Cyteno.Core.Services.LocalizeService, com.cyrodor.Access.Droid.Services.LocalizeServiceDroid>();
        }

        public ErrorHandlerTests()
        {
            ConfigurationTests.StoreLeashingProbe();
            iPreviousNotificator = DependencyService.Get<IToastNotificator>();
            DependencyService.RegisterSingleton<IToastNotificator>(iNotices);
            AppState state = AppState.Get();
            iPreviousUser = state.ActiveUserID;
            state.ActiveUserID = 987654321;
            AppState.Set(state);
        }

        public void Dispose()
        {
            if (iPreviousNotificator != null)
                DependencyService.RegisterSingleton(iPreviousNotificator);
            AppState state = AppState.Get();
            state.ActiveUserID = iPreviousUser;
            AppState.Set(state);
        }

        private string[] notices()
        {
            lock (iNotices.Notices)
                return iNotices.Notices.ToArray();
        }

        // A handled error shows its handler's notice (its code in the title; null: none) and never
        // the generic one, which carries the server's message, even when the caller asks for it.
        [Theory]
        [InlineData(ErrorCodes.ERROR_UNKNOWN_ACCOUNT, " 111: ")]
        [InlineData(ErrorCodes.ERROR_PASSWORD_HAS_EXPIRED, " 140: ")]
        [InlineData(ErrorCodes.ERROR_OUT_OF_WORKING_TIME, " 440: ")]
        [InlineData(ErrorCodes.USER_STATUS_INVALID, null)]
        public async Task AHandledErrorShowsOnlyItsHandlersNotice(ErrorCodes code, string shownCode)
        {
            Assert.True(await A.ErrorHandler.Handle(new ServiceException(code, MESSAGE), true));

            var shown = notices();
            Assert.Equal(shownCode == null ? 0 : 1, shown.Length);
            Assert.All(shown, n => Assert.Contains(shownCode, n.Split('|')[0]));
            Assert.DoesNotContain(shown, n => n.Contains(MESSAGE));
        }

        // An error no handler takes gives false and shows nothing, unless the caller asks for the
        // generic alert: then its code and the server's message are shown and it counts as handled.
        [Fact]
        public async Task AnUnhandledErrorShowsTheGenericAlertOnlyWhenAsked()
        {
            var error = new ServiceException(ErrorCodes.CARD_NUMBER_INVALID, MESSAGE);

            Assert.False(await A.ErrorHandler.Handle(error, false));
            Assert.Empty(notices());

            Assert.True(await A.ErrorHandler.Handle(error, true));
            var shown = Assert.Single(notices());
            Assert.Contains(" 30: ", shown.Split('|')[0]);
            Assert.EndsWith(" , " + MESSAGE, shown);
        }
    }
}
