using System;
using System.Threading;
using System.Threading.Tasks;
using Access.Sdk;
using App.Access;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The SDK error-code mapping: a callback reply becomes a result or a readable failure.
    /// Failures are logged, so Forms is started on the Android stand-in first.
    /// </summary>
    [Collection("Forms")]
    public class WalletSdkErrorMappingTests
    {
        static WalletSdkErrorMappingTests()
        {
            Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
        }

        private static Task<string> reply(ErrorDetail error, string result = "ok") =>
            ErrorCodeMapper.asAsync<string>(callback => callback(result, error));

        [Fact]
        public async Task AReplyWithoutAnErrorGivesItsResult()
        {
            Assert.Equal("ok", await reply(null));
        }

        [Fact]
        public async Task AMappedVendorCodeFailsWithItsAppMessageAndTheServerDetail()
        {
            var error = new ErrorDetail { Code = ((int)SWDKErrorCode.DeviceNotRegistered).ToString(), Message = "boom" };

            var e = await Assert.ThrowsAsync<Exception>(() => reply(error));

            Assert.Equal(ErrorMessages.find(ErrorCodes.DEVICE_NOT_REGISTERED) + ". Detail: boom", e.Message);
        }

        [Theory]
        [InlineData("1")]            // SUCCESS has no app error
        [InlineData("not a number")] // logged, then the generic error
        public async Task AnUnmappedOrUnreadableCodeFailsWithTheGenericMessage(string code)
        {
            var e = await Assert.ThrowsAsync<Exception>(() => reply(new ErrorDetail { Code = code, Message = string.Empty }));

            Assert.Equal(ErrorMessages.find(ErrorMessage.defaults()), e.Message);
        }

        [Fact]
        public async Task ACancelledOperationSurfacesAsTaskCanceledAndOtherFailuresPassThrough()
        {
            await Assert.ThrowsAsync<TaskCanceledException>(() =>
                ErrorCodeMapper.asAsync<int>(() => throw new OperationCanceledException()));
            await Assert.ThrowsAsync<InvalidOperationException>(() =>
                ErrorCodeMapper.asAsync<int>(() => throw new InvalidOperationException()));
        }

        [Fact]
        public void DoorResultsAndSdkCodesMapBothWaysAndUnknownsFallBack()
        {
            Assert.Equal(SWDKErrorCode.SUCCESS, OpenResult.Success.ToErrorCode());
            Assert.Equal(OpenResult.ConnectTimeout, SWDKErrorCode.BLE_CONNECTION_TIMEOUT.ToOpenResult());
            Assert.Equal(SWDKErrorCode.FAIL, OpenResult.NfcSuccess.ToErrorCode());
            Assert.Equal(OpenResult.Unknow, SWDKErrorCode.OTP_LOCKED.ToOpenResult());
        }
    }

    /// <summary>
    /// An SDK error that comes with no listener of its own goes to the headless UI, which takes it.
    /// </summary>
    public class WalletSdkListenerTests
    {
        [Fact]
        public async Task AnErrorWithNoListenerIsTakenByTheHeadlessUi()
        {
            Assert.True(await ListenerRegistry.GetListener().ExceptionHandled(new InvalidOperationException("boom")));
        }
    }

    /// <summary>
    /// A failure of SDK work after its first await still reaches the caller, and the callback of
    /// the work it came from.
    /// </summary>
    [Collection("Forms")]
    public class WalletSdkFailureTests
    {
        static WalletSdkFailureTests()
        {
            Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
        }

        [Fact]
        public async Task MainThreadWorkThatFailsAfterItsFirstAwaitAnswersTheCallback()
        {
            var answer = new TaskCompletionSource<string>();

            TaskRunner.RunOnMainThread(async () => { await Task.Yield(); throw new InvalidOperationException("late"); }, json => answer.TrySetResult(json));

            Assert.Same(answer.Task, await Task.WhenAny(answer.Task, Task.Delay(5000)));
            Assert.Contains("late", await answer.Task);
        }

        [Fact]
        public async Task TwoBackgroundTasksEachHandTheirErrorsToTheirOwnCallback()
        {
            var answerA = new TaskCompletionSource<string>();
            var answerB = new TaskCompletionSource<string>();
            var bStarted = new TaskCompletionSource<bool>();
            var aDone = new TaskCompletionSource<bool>();

            TaskRunner.RunInBackground(async () =>
            {
                await bStarted.Task;
                await GlobalExceptionHandler.GetInstance().ExceptionHandled(new InvalidOperationException("from A"));
                aDone.TrySetResult(true);
            }, json => answerA.TrySetResult(json));
            TaskRunner.RunInBackground(async () =>
            {
                bStarted.TrySetResult(true);
                await aDone.Task;
                await GlobalExceptionHandler.GetInstance().ExceptionHandled(new InvalidOperationException("from B"));
            }, json => answerB.TrySetResult(json));

            var both = Task.WhenAll(answerA.Task, answerB.Task);
            Assert.Same(both, await Task.WhenAny(both, Task.Delay(5000)));
            Assert.Contains("from A", await answerA.Task);
            Assert.Contains("from B", await answerB.Task);
        }
    }

    /// <summary>
    /// The JSON envelope the SDK answers with, and enum lookup by value.
    /// </summary>
    public class WalletSdkEnvelopeTests
    {
        [Fact]
        public void DataIsReadWithoutAnErrorAndAnErrorComesBackWithNoData()
        {
            var (data, error) = JsonParser.parseData<AuthenticationInfo>("{\"Data\":{\"Name\":\"Acme\",\"IsSupportSaml\":true}}");
            Assert.Equal("Acme", data.Name);
            Assert.Null(error);

            var (none, failure) = JsonParser.parseData<AuthenticationInfo>("{\"Error\":{\"Code\":\"43\",\"Message\":\"wrong otp\"}}");
            Assert.Null(none);
            Assert.Equal("43", failure.Code);
        }

        [Fact]
        public void AValueWithNoMemberGivesTheFallback()
        {
            Assert.Equal(SWDKErrorCode.WRONG_OTP, EnumParser.find(43, SWDKErrorCode.FAIL));
            Assert.Equal(SWDKErrorCode.FAIL, EnumParser.find(99999, SWDKErrorCode.FAIL));
        }
    }

}
