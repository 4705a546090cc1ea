using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Access.Sdk;
using AccessControl;
using AccessUtilities;
using App.Logging;
using com.cyrodor.Access.HelperUtils;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Newtonsoft.Json.Linq;
using Xunit;
using SdkLicenseStatus = com.cyrodor.wallet.sdk.lib.Models.LicenseStatus;

namespace Access.Tests
{
    /// <summary>
    /// The wallet SDK side's rules through its own code: the passcode rules of
    /// PasscodeService over AsyncWorker and the stored Passcode, the credential
    /// CredentialManager builds for the SDK, LoginManager's replies, one of them against a
    /// local server that the app's settings point at, and OrganizationService's replies.
    /// </summary>
    [Collection("Forms")]
    public class WalletSdkLogicTests
    {
        static WalletSdkLogicTests()
        {
            Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
            KeyValueStore2.Init();
            Platform.AuthEngineRegistry.setEngine<IAuthV2Leashing>(new AuthV2Stub());
        }

        private readonly PasscodeService iPasscodes = (PasscodeService)PasscodeService.instance();

        public WalletSdkLogicTests()
        {
            ConfigurationTests.StoreLeashingProbe();
            iPasscodes.reset();
        }

        private static Passcode Stored => Configuration.Get().Passcode;

        // ---- PasscodeService: setting, changing and checking the passcode ----

        [Fact]
        public void AFirstPasscodeIsStoredAndMarkedInitializedButNotSwitchedOn()
        {
            Assert.Equal(PasscodeAction.SUCCESS, iPasscodes.initPasscode("2468"));

            Assert.Equal("2468", Stored.Secret);
            Assert.True(Stored.Initialized);
            Assert.False(Stored.Enabled);
        }

        // The worker's NEW_SECRET_INVALID (20) is the code initPasscode reads as SERVER_ERROR.
        [Fact]
        public void AnEmptyFirstPasscodeIsRefusedAndNothingIsStored()
        {
            Assert.Equal(PasscodeAction.SERVER_ERROR, iPasscodes.initPasscode(string.Empty));

            Assert.False(Stored.Initialized);
            Assert.Equal(string.Empty, Stored.Secret);
        }

        [Theory]
        [InlineData("2468", PasscodeAction.SUCCESS, "1357")]
        [InlineData("2469", PasscodeAction.SAME_SECRET, "2468")]  // the worker's OLD_SECRET_INVALID (19)
        [InlineData("", PasscodeAction.SAME_SECRET, "2468")]      // no old passcode while one is stored
        public void APasscodeIsChangedOnlyWithTheStoredOneAsTheOld(string oldPasscode, PasscodeAction expected, string secretAfter)
        {
            iPasscodes.initPasscode("2468");

            Assert.Equal(expected, iPasscodes.changePasscode(oldPasscode, "1357"));
            Assert.Equal(secretAfter, Stored.Secret);
        }

        [Fact]
        public void ChangingToAnEmptyPasscodeWithTheRightOldOneTurnsThePasscodeOff()
        {
            iPasscodes.initPasscode("2468");
            Stored.Enabled = true;

            Assert.Equal(PasscodeAction.SUCCESS, iPasscodes.changePasscode("2468", string.Empty));

            Assert.False(Stored.Enabled);
            Assert.False(Stored.Initialized);
            Assert.Equal(string.Empty, Stored.Secret);
        }

        // The worker's NEW_SECRET_INVALID (20) reads as SERVER_ERROR here too, as in initPasscode.
        [Fact]
        public void ChangingFromNoPasscodeToAnEmptyOneIsRefusedAsInitPasscodeRefusesIt()
        {
            Assert.Equal(PasscodeAction.SERVER_ERROR, iPasscodes.changePasscode(string.Empty, string.Empty));
            Assert.False(Stored.Initialized);
        }

        [Fact]
        public void EachWrongPasscodeCountsAndTheRightOneClearsTheCount()
        {
            iPasscodes.initPasscode("2468");

            Assert.Equal((PasscodeAction.FAILED, 1), iPasscodes.verifyPasscode("8642"));
            Assert.Equal((PasscodeAction.FAILED, 2), iPasscodes.verifyPasscode(string.Empty));
            Assert.Equal((PasscodeAction.SUCCESS, 0), iPasscodes.verifyPasscode("2468"));
        }

        // On with biometrics allowed asks the platform's IBiometricService, which the build lacks.
        [Theory]
        [InlineData(false, true, PasscodeType.None)]
        [InlineData(true, false, PasscodeType.Passcode)]
        public void APasscodeThatIsOffAsksForNothingAndOneThatIsOnWithoutBiometricsAsksForThePasscode(bool enabled, bool touchIdAllowed, PasscodeType expected)
        {
            Stored.Enabled = enabled;
            Stored.TouchIDAllowed = touchIdAllowed;

            Assert.Equal(expected, iPasscodes.getPasscodeType());
        }

        [Fact]
        public void ResettingForgetsThePasscodeAndGoesBackToTheFiveMinuteTimeout()
        {
            iPasscodes.initPasscode("2468");
            Stored.Enabled = true;
            iPasscodes.changePasscodeTimeout(9);

            iPasscodes.reset();

            Assert.Equal(5, iPasscodes.getPasscodeTimeout());
            Assert.Equal(PasscodeType.None, iPasscodes.getPasscodeType());
            Assert.Equal(string.Empty, Stored.Secret);
        }

        // ---- CredentialManager: the credential the SDK is given for a building access ----

        [Theory]
        [InlineData(false, false, AutoAuthenticateStatus.On, null, true)]     // no custom settings
        [InlineData(true, false, AutoAuthenticateStatus.On, "Off", false)]    // changes not allowed
        [InlineData(true, true, AutoAuthenticateStatus.Unknown, "Unknown", true)]
        public void AutoAuthenticationIsChangeableUnlessTheCardForbidsItAndThenReadsOff(bool hasCustom, bool changeable, AutoAuthenticateStatus stored, string expected, bool expectedChangeable)
        {
            var access = new BuildingAccess { ID = 601 };
            if (hasCustom)
            {
                access.Custom = new BuildingAccessCustom { EnabledChangeStatus = changeable, AutoStatus = stored };
            }

            var credential = CredentialManager.GetInstance().BuildCredential(access, new User { UserName = "ann" });

            Assert.Equal(expected, credential.AutoAuthenticate);
            Assert.Equal(expectedChangeable, credential.AutoAuthenticateChangeable);
        }

        [Fact]
        public void ACredentialIsNamedByItsAccessElseByItsUserAndTheOrganisationIsTheUsersWithoutAnIdentitySystem()
        {
            var user = new User { UserName = "ann", Company = new Company { Name = "Acme" } };

            var unnamed = CredentialManager.GetInstance().BuildCredential(new BuildingAccess { ID = 602 }, user);
            var named = CredentialManager.GetInstance().BuildCredential(new BuildingAccess { ID = 603, Name = "Badge" }, user);

            Assert.Equal("ann", unnamed.UserIdentifier);
            Assert.Equal("Badge", named.UserIdentifier);
            Assert.Equal("Acme", unnamed.OrganizationName);
            Assert.Equal(string.Empty, unnamed.IdentitySystemId);
        }

        [Theory]
        [InlineData(LicenseStatus.APPROVE, SdkLicenseStatus.APPROVE)]
        [InlineData(LicenseStatus.PENDING, SdkLicenseStatus.PENDING)]
        [InlineData(LicenseStatus.DECLINE, SdkLicenseStatus.DECLINE)]
        [InlineData(LicenseStatus.UNKNOW, SdkLicenseStatus.UNKNOW)]
        public void TheLicenceAgreementStatusIsHandedOnAsTheSdksOwn(LicenseStatus status, SdkLicenseStatus expected)
        {
            var access = new BuildingAccess { ID = 604, LicenseAgreementStatus = status };

            Assert.Equal(expected, CredentialManager.GetInstance().BuildCredential(access, null).LicenseStatus);
        }

        // ---- LoginManager: its replies to the SDK ----

        private static async Task<JObject> Reply(Action<Action<string>> call)
        {
            var answer = new TaskCompletionSource<string>();
            call(json => answer.TrySetResult(json));
            Assert.Same(answer.Task, await Task.WhenAny(answer.Task, Task.Delay(10000)));
            return JObject.Parse(answer.Task.Result);
        }

        [Fact]
        public async Task AOneTimeCodeLoginIsAcceptedAndResumingWithoutACaptchaIsRefused()
        {
            JObject accepted = await Reply(callback => LoginManager.GetInstance().LoginWithUsername("ann@cyrodor.test", callback));
            JObject refused = await Reply(callback => LoginManager.GetInstance().TryResumeSession("bob@cyrodor.test", callback));

            Assert.Equal("1", (string)accepted["Error"]["Code"]);
            Assert.Equal("2", (string)refused["Error"]["Code"]);
        }

        [Fact]
        public async Task AnOrganisationLoginTheServerTurnsDownRepliesWithTheFailureAndNoAccount()
        {
            var received = new List<string>();
            string server = "http://127.0.0.1:" + ServerClientTests.FreePort() + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(server);
            listener.Start();
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch { return; }
                    lock (received) received.Add(context.Request.HttpMethod + " " + context.Request.RawUrl);
                    context.Response.StatusCode = 503;
                    context.Response.Close();
                }
            });
            string previous = Configuration.Get().ServerUrl;
            try
            {
                Configuration.Get().ServerUrl = server;

                JObject reply = await Reply(callback => LoginManager.GetInstance().RequestAccountByCompany("carl@cyrodor.test", "session-token", null, -1, callback));

                // The account token is asked for the OAuth user name at this device.
                lock (received) Assert.Equal("GET /accounts/carl@cyrodor.test:oa:." + Configuration.Get().DeviceID + "/token", Assert.Single(received));
                Assert.Equal(503, (int)reply["Data"]["StatusCode"]);
                Assert.Equal(JTokenType.Null, reply["Error"].Type);
            }
            finally
            {
                listener.Close();
                Configuration.Get().ServerUrl = previous;
            }
        }

        // ---- OrganizationService: its replies go to the caller's callback ----

        // With no one signed in the list is the single placeholder organisation -100, and the
        // invitation is not taken.
        [Fact]
        public async Task TheOrganisationListAndTheInvitationAnswerComeBackToTheCaller()
        {
            JObject list = await Reply(callback => OrganizationService.GetInstance().LoadCompanies("5", callback, false));
            JObject answer = await Reply(callback => OrganizationService.GetInstance().UpdateCompany("5", "7", true, callback));

            Assert.Equal("-100", (string)Assert.Single(list["Data"])["Id"]);
            Assert.False((bool)answer["Data"]);
        }
    }
}
