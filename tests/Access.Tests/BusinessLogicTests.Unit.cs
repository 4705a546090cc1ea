using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using AccessUtilities;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Certificate;
using com.cyrodor.wallet.authV2.Services.Contracts;
using Platform;
using Xunit;
using ApduCmd = Cyrodor.ZalleRix.CardSimLib.Proto.ApduCmd;
using Mac = Cyrodor.ZalleRix.CardSimLib.Proto.Mac;
using ResponseUIType = Cyrodor.ZalleRix.CardSimLib.Proto.ResponseUIType;

namespace Access.Tests
{
    /// <summary>
    /// The rules of the business logic, through the managers as the app joins them
    /// (ManagerRegistry, the active user in AppState, Configuration) and DoorAccessService; records
    /// are kept in the project's in-memory key/value store (KeyValueStore2).
    /// </summary>
    [Collection("Forms")]
    public class BusinessLogicUnitTests : IDisposable
    {
        static BusinessLogicUnitTests()
        {
            Cyteno.Core.Services.Log.SetIgnoreLog(true);
            Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
            KeyValueStore2.Init();
            AuthEngineRegistry.setEngine<IAuthV2Leashing>(new AuthV2Stub());
            AuthEngineRegistry.setEngine<IAuthV2Helper>(sReader);
            AuthEngineRegistry.setEngine<IAuthV2Util>(new com.cyrodor.wallet.authV2.Droid.Services.Implementations.AuthV2UtilDroid());
        }

        /// <summary>
        /// The reader at the other end of the BLE link: it keeps each request it gets and answers
        /// with the bytes the test gives it.
        /// </summary>
        private class AnsweringReader : IAuthV2Helper
        {
            public readonly List<byte[]> Requests = new List<byte[]>();
            public byte[] Answer;

            public Task<BleResponseContextV2> sendLFHelper(byte[] request, LfRequestContext lfContext)
            {
                lock (Requests) Requests.Add(request);
                return Task.FromResult(new BleResponseContextV2 { responseBytes = Answer });
            }

            public ErrorDetailV2 HfError;

            public Task<ErrorDetailV2> accessHfHelper(CertificateV2 cer, LfRequestContext lfContext, AppletContextV2 appletContextV2)
            {
                return Task.FromResult(HfError);
            }
        }

        private static readonly AnsweringReader sReader = new AnsweringReader();

        /// <summary>
        /// Stands where the app's pages take the door results (SessionState's two UIs) and keeps
        /// each call made on it.
        /// </summary>
        public class UiRecorder : DispatchProxy
        {
            private readonly List<KeyValuePair<string, object[]>> iCalls = new List<KeyValuePair<string, object[]>>();

            public IList<object[]> Calls(string name)
            {
                lock (iCalls) return iCalls.Where(c => c.Key == name).Select(c => c.Value).ToList();
            }

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                lock (iCalls) iCalls.Add(new KeyValuePair<string, object[]>(targetMethod.Name, args));
                Type type = targetMethod.ReturnType;
                if (type == typeof(Task)) return Task.CompletedTask;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
                {
                    return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(null, new object[] { null });
                }
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        private readonly IAppUi iOldPrimary = SessionState.GetInstance().GetPrimaryCredentials();
        private readonly IAppUi iOldSecondary = SessionState.GetInstance().GetSecondaryCredentials();
        private readonly bool iOldOffline = ManagerRegistry.Offline;
        private readonly UiRecorder iPrimary;
        private readonly UiRecorder iSecondary;

        public BusinessLogicUnitTests()
        {
            ConfigurationTests.StoreLeashingProbe();
            IAppUi primary = DispatchProxy.Create<IAppUi, UiRecorder>();
            IAppUi secondary = DispatchProxy.Create<IAppUi, UiRecorder>();
            iPrimary = (UiRecorder)(object)primary;
            iSecondary = (UiRecorder)(object)secondary;
            SessionState.GetInstance().SetPrimaryCredentials(primary);
            SessionState.GetInstance().SetSecondaryCredentials(secondary);
        }

        public void Dispose()
        {
            SessionState.GetInstance().SetPrimaryCredentials(iOldPrimary);
            SessionState.GetInstance().SetSecondaryCredentials(iOldSecondary);
            ManagerRegistry.Offline = iOldOffline;
        }

        private static AuthenticationResult Opened(BuildingAccess ba, Reader reader, OpenResult outcome, string bleGuid = null)
        {
            return new AuthenticationResult(new OpenDoorResult(outcome, reader.Name), reader)
            {
                BuildingAccess = ba,
                BleGuid = bleGuid,
                ReportInfo = new AccessReportInfo()
                {
                    Status = outcome == OpenResult.Success,
                    OpenDoorRequest = "LF",
                    Action = ReaderManager.ACTION_OPEN_DOOR,
                    OpenResult = outcome
                }
            };
        }

        // ---- DoorAccessService: the door-opening decisions ----

        [Theory]
        [InlineData(LicenseStatus.PENDING)]
        [InlineData(LicenseStatus.DECLINE)]
        public void AStackedOrExpiredLicenceAgreementBlocksTheOpenNamingTheBuildingsDomain(LicenseStatus status)
        {
            var ba = new BuildingAccess
            {
                ID = 40,
                LicenseAgreementStatus = status,
                CardSystem = new CardSystem { BuildingSystem = new BuildingSystem { Domain = "hq.cyrodor.test" } }
            };

            OpenDoorResult blocked = DoorAccessService.CheckLicenseArgeement(ba);

            Assert.Equal(OpenResult.LicenseAgreement, blocked.Result);
            Assert.Equal("hq.cyrodor.test", blocked.ReaderName);
        }

        [Theory]
        [InlineData(OpenResult.Success, false)]
        [InlineData(OpenResult.Fail, true)]
        public async Task AnOpenAtAReaderThatAsksForReportsIsReportedAndOnlyAFailureIsShown(OpenResult outcome, bool shown)
        {
            var ba = new BuildingAccess { ID = 41 };
            var reader = new Reader { Name = "Front door", ResponseMode = ResponseUIType.VIBRATE | ResponseUIType.REPORT_ACCESS };
            AuthenticationResult result = Opened(ba, reader, outcome);

            await DoorAccessService.onSendAccessReportAndShowResult(result);

            // The card of the reported credential is moved up right after its report is sent.
            Assert.Same(ba, Assert.Single(iPrimary.Calls(nameof(IAppUi.ReOrderCard)))[0]);
            Assert.Equal(shown, iSecondary.Calls(nameof(IAppUi.ShowOpenDoorResult)).Any(args => args[0] == result));
        }

        [Fact]
        public async Task NoReportIsSentWhenTheAnsweringReadersModeLeavesReportsOut()
        {
            var ba = new BuildingAccess { ID = 42 };
            var plain = new Reader { Name = "Side door", ResponseMode = ResponseUIType.VIBRATE };
            // The helper identifier answered, so its own mode decides, not the reader's.
            var helped = new Reader { Name = "Gate", ResponseMode = ResponseUIType.ALL, HelperIdentifier = "helper-42", HelperResponseMode = ResponseUIType.VIBRATE };

            await DoorAccessService.onSendAccessReportAndShowResult(Opened(ba, plain, OpenResult.Success));
            await DoorAccessService.onSendAccessReportAndShowResult(Opened(ba, helped, OpenResult.Success, "helper-42"));

            Assert.Empty(iPrimary.Calls(nameof(IAppUi.ReOrderCard)));
        }

        // ---- ReaderManager: the requests it builds and the reader answers it takes in ----

        [Fact]
        public void AWiegandCredentialOpensWithTheWiegandCommandAndItsLength()
        {
            var ba = new BuildingAccess
            {
                ID = 43,
                CardWiegand = "10110011100011110000111100",
                CardSystem = new CardSystem { CardFormat = new CardFormat { Type = "MIFARE Classic 1k" } }
            };

            string request = ManagerRegistry.Readers.getOpenRequest(ba, new Reader(), 0);

            Assert.Equal("FF4800001A10110011100011110000111100", request);
        }

        [Fact]
        public void AnLfCustomCredentialOpensWithItsCardDataUnderTheProxHeader()
        {
            var ba = new BuildingAccess
            {
                ID = 44,
                CardInfo = "0A 0B 0C",
                CardSystem = new CardSystem { CardFormat = new CardFormat { Type = "LF Custom 37" } }
            };

            Assert.Equal("FF2056000A0B0C", ManagerRegistry.Readers.getOpenRequest(ba, new Reader(), 0));
        }

        [Fact]
        public void AnAuthV2ReaderInRelayLockModeOpensWithTheSmartCredentialRequestNotTheLegacyRelayData()
        {
            var ba = new BuildingAccess
            {
                ID = 45,
                CardInfo = "0A 0B 0C",
                CardSystem = new CardSystem
                {
                    AesKey = com.cyrodor.Access.BL.Managers.Helper.ReaderManagerHelper.DEFAULT_S_A_B_R_KEY,
                    CardFormat = new CardFormat { Type = "MIFARE Classic 1k" },
                    BuildingSystem = new BuildingSystem { RelayLockTrigger = RelayLockType.HOLD_CONTACT }
                }
            };
            // An inline reader has relay lock mode; a build above 230 gives it auth command v2.
            var reader = new Reader { Serial = "0000001200000345", Version = new Version(1, 0, 231, (int)Cyrodor.ZalleRix.CardSimLib.ChipType.INLINE) };

            string request = ManagerRegistry.Readers.getOpenRequest(ba, reader, 0);

            Assert.StartsWith("FF01", request, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void AReaderNameIsWrittenAsItsLengthThenItsTextCutToTwentyCharacters()
        {
            ReaderManager readers = ManagerRegistry.Readers;

            Assert.Equal("0004446f6f72", readers.GetHexName("Door"));
            Assert.StartsWith("0014", readers.GetHexName("Main entrance, north wing"));
            Assert.Equal(readers.GetHexName("Main entrance, north"), readers.GetHexName("Main entrance, north wing"));
        }

        [Fact]
        public async Task TheMacAddressAReaderAnswersIsReadFromItsAnswerAsColonSeparatedHex()
        {
            var answer = new MemoryStream();
            ProtoBuf.Serializer.Serialize(answer, new Mac { MacAddr = new byte[] { 0xC4, 0x7F, 0x51, 0x02, 0xA0, 0x3B } });
            // The answer ends with the reader's success status word.
            sReader.Answer = answer.ToArray().Concat(new byte[] { 0x90, 0x00 }).ToArray();
            lock (sReader.Requests) sReader.Requests.Clear();

            string address = await ManagerRegistry.Readers.GetMaccAddr(new LfRequestContext(new Reader { Name = "Lobby" }));

            Assert.Equal("C4:7F:51:02:A0:3B", address);
            Assert.Equal((byte)ApduCmd.GetMACAddress, Assert.Single(sReader.Requests)[1]);
        }

        [Fact]
        public async Task AnAnswerWithAFailureStatusGivesNoMacAddress()
        {
            sReader.Answer = new byte[] { 0x0A, 0x06, 0xC4, 0x7F, 0x51, 0x02, 0xA0, 0x3B, 0x6A, 0x82 };

            Assert.Equal(string.Empty, await ManagerRegistry.Readers.GetMaccAddr(new LfRequestContext(new Reader { Name = "Lobby" })));
        }

        [Fact]
        public void AResponseModeAReaderReportsGoesToTheReaderItsMajorAndMinorNameAndTheLatestWins()
        {
            ReaderManager readers = ManagerRegistry.Readers;
            var named = new Reader { ID = Reader.generateReaderID(300, 7) };
            var other = new Reader { ID = Reader.generateReaderID(300, 8) };

            readers.UpdateResponseMode(ResponseUIType.VIBRATE, 300, 7, "guid-300-7");
            readers.UpdateResponseMode(ResponseUIType.VIBRATE | ResponseUIType.REPORT_ACCESS, 300, 7, "guid-300-7");
            readers.UpdateResponseMode(named, "guid-300-7");
            readers.UpdateResponseMode(other, "guid-300-7");
            readers.UpdateResponseMode(other, "guid-never-reported");

            Assert.Equal(ResponseUIType.VIBRATE | ResponseUIType.REPORT_ACCESS, named.ResponseMode);
            Assert.Equal(ResponseUIType.ALL, other.ResponseMode);
        }

        [Fact]
        public void AHelperTakesOnlyAResponseModeThatIsOneOfTheKnownModes()
        {
            ReaderManager readers = ManagerRegistry.Readers;
            var reader = new Reader { ID = Reader.generateReaderID(301, 9), HelperIdentifier = "helper-301-9" };

            readers.UpdateResponseMode(ResponseUIType.VIBRATE | ResponseUIType.REPORT_ACCESS, 301, 9, "helper-301-9");
            readers.UpdateResponseMode(reader, "helper-301-9");
            Assert.Equal(ResponseUIType.ALL, reader.HelperResponseMode);

            readers.UpdateResponseMode(ResponseUIType.VIBRATE, 301, 9, "helper-301-9");
            readers.UpdateResponseMode(reader, "helper-301-9");
            Assert.Equal(ResponseUIType.VIBRATE, reader.HelperResponseMode);
            Assert.Equal(ResponseUIType.ALL, reader.ResponseMode);
        }

        [Fact]
        public void LoggingAConfigurationMasksTheTelnetPasswordOnlyInTheLog()
        {
            var configuration = new Cyrodor.ZalleRix.CardSimLib.Proto.Configuration
            {
                telnetServerConfig = new Cyrodor.ZalleRix.CardSimLib.Proto.TelnetServerConfig { Password = "telnet-pass" }
            };

            ManagerRegistry.Readers.logDebugOneCommandData(configuration, new List<string> { "telnetServerConfig" }, "Read sensor data");

            Assert.Equal("telnet-pass", configuration.telnetServerConfig.Password);
        }

        [Fact]
        public async Task DfuIsNotReportedEnabledWhenTheReaderFailsToEnableIt()
        {
            // No DFU session can be set up with this reader, so enabling it fails.
            var state = await global::AccessControl.ReaderService.instance().enableDFU(new Reader { Identifier = Guid.NewGuid().ToString() });

            Assert.False(state.isSuccess);
        }

        [Fact]
        public async Task ACliCommandTheReaderNeverGetsIsNotReportedSent()
        {
            var state = await global::AccessControl.ReaderService.instance().sendCLICommand(new Reader { Identifier = Guid.NewGuid().ToString() }, null);

            Assert.False(state.isSuccess);
        }

        [Theory]
        [InlineData(false, OpenResult.Success)]
        [InlineData(true, OpenResult.Fail)]
        public async Task APkiCredentialOpensOnlyWhenTheReaderAnswersWithoutAnError(bool refused, OpenResult expected)
        {
            sReader.HfError = refused ? new ErrorDetailV2 { Message = "refused" } : null;
            var reader = new Reader { Name = "Server room" };
            var ba = new BuildingAccess
            {
                ID = 46,
                Certificates = new Certificate(),
                Custom = new BuildingAccessCustom(),
                CardSystem = new CardSystem { CardFormat = new CardFormat { Type = "PKI" } }
            };

            AuthenticationResult result = await ManagerRegistry.Readers.Access(ba, reader, OpenDoorType.Manual, new LfRequestContext(reader) { connectedDevice = "server-room::1" });

            Assert.Equal(expected, result.OpenDoorResult.Result);
        }

        // ---- The managers' sync of a stored list with the server's ----

        private class DeletionRecordingSystems : BuildingSystemManager
        {
            public readonly List<long> Deleted = new List<long>();

            protected override void doBeforeDelete(long id)
            {
                Deleted.Add(id);
                base.doBeforeDelete(id);
            }
        }

        [Fact]
        public void ASyncThatSwapsOneStoredBuildingSystemForAnotherDeletesTheOldOne()
        {
            var systems = new DeletionRecordingSystems();
            var kept = new BuildingSystem { ID = 93011, CompanyID = 9301 };
            var stored = new List<BuildingSystem> { kept, new BuildingSystem { ID = 93012, CompanyID = 9301 } };
            var fetched = new List<BuildingSystem> { kept, new BuildingSystem { ID = 93013, CompanyID = 9301 } };

            SyncStatus<BuildingSystem> status = systems.ModelsComparision(stored, fetched);

            Assert.Equal(93013, Assert.Single(status.Models).ID);
            Assert.Equal(new long[] { 93012 }, systems.Deleted);
        }

        // ---- MediaFileManager: a stored image and its file on disk ----

        [Fact]
        public async Task TheFileOfADeletedMediaRecordIsDeletedFromDisk()
        {
            Cyteno.Core.Services.Device.SetDeviceService(ServerClientTests.sDevice);
            string path = Cyteno.Core.Services.Device.Path(Cyteno.Core.Services.DeviceFolder.ExternalPublicPictures, "media-520.jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
            // What the manager does with the file of a record deleted from its store.
            Assert.True(await ManagerRegistry.MediaFiles.Delete(new MediaFile { Path = path, UserID = 520 }.GetFullPath()));
            Assert.False(File.Exists(path));
        }

        // ---- UserManager: the offline-login limit and the licence UUID format ----

        [Theory]
        [InlineData(24, 25)]
        [InlineData(1, 48)]
        public void ALoginLastSyncedLongerAgoThanTheOrganisationsOfflineLimitInHoursHasExpired(long limitHours, int hoursSinceSync)
        {
            var now = new DateTime(2026, 3, 4, 12, 0, 0);
            var user = new User
            {
                ID = 501,
                Company = new Company { Custom = new CompanyCustom { LimitOffine = limitHours } },
                LastSync = now.AddHours(-hoursSinceSync)
            };

            Assert.True(ManagerRegistry.Users.IsExpireLogin(user, now));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("12345678-12-12-12")]
        [InlineData("1234567-123-12-12-123456789012345678")]
        [InlineData("12345678-1234-1234-1234-123456789012")]
        public void ALicenceUuidOutsideTheEightTwoTwoTwoEighteenFormatIsRefused(string licenseUuid)
        {
            var user = new User { ID = 502, DeviceInfo = new DeviceInfo { LicenseUUID = licenseUuid } };

            Assert.False(ManagerRegistry.Users.CheckLiscense(user));
        }

        [Fact]
        public void AUserWithoutADeviceRecordHasNoLicence()
        {
            Assert.False(ManagerRegistry.Users.CheckLiscense(new User { ID = 503 }));
            Assert.False(ManagerRegistry.Users.CheckLiscense(null));
        }

        // ---- UserManager: a failed request of the invitation ----

        [Fact]
        public async Task AnInvitationWhoseUpdateRequestFailsIsNotReportedAccepted()
        {
            // No server listens at the address, so the update request fails.
            Configuration.Get().ServerUrl = "http://127.0.0.1:" + ServerClientTests.FreePort() + "/";

            bool accepted = await ManagerRegistry.Users.AcceptInvitation(new Account { ID = 5401, UserID = 540 }, new Company { ID = 541, AdministratorAccountID = 5402 }, Company.ACCEPTED_STATUS);

            Assert.False(accepted);
        }

        // ---- FirmwareManager: the firmware list is fetched page by page from the server ----

        [Fact]
        public async Task OfflineNoFirmwarePageIsFetched()
        {
            var received = new List<string>();
            var listener = new HttpListener();
            string server = "http://127.0.0.1:" + ServerClientTests.FreePort() + "/";
            listener.Prefixes.Add(server);
            listener.Start();
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch { return; }
                    lock (received) received.Add(context.Request.Url.PathAndQuery);
                    context.Response.StatusCode = 200;
                    context.Response.Close();
                }
            });
            long previousUser = AppState.Get().ActiveUserID;
            try
            {
                Configuration.Get().ServerUrl = server;
                // The list is the signed-in user's (AppState's active user).
                await ManagerRegistry.Users.SetActiveUser(new User { ID = 510, AccountID = 5 });
                ManagerRegistry.Offline = true;

                var page = await ManagerRegistry.Firmwares.Sync(30, new PagingFilter { start = 10, limit = 10, order = "DESC", orderBy = "ID" });

                Assert.Null(page);
                Assert.Empty(received);
            }
            finally
            {
                listener.Close();
                AppState state = AppState.Get();
                state.ActiveUserID = previousUser;
                AppState.Set(state);
            }
        }
    }
}
