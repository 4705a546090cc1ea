using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using App.Auth;
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The clients as the app creates them (ClientRegistry -> PortalClient, its URL from the
    /// settings), on the same local HttpListener. Compiled once Configuration and
    /// ClientRegistry are in the build (see Access.Tests.csproj).
    /// </summary>
    [Collection("Forms")]
    public partial class ServerClientTests
    {
        static ServerClientTests()
        {
            // The settings (Configuration) are a BindableObject that reads the leashing engine,
            // kept in the in-memory key/value store as in the other settings tests.
            Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
            AccessUtilities.KeyValueStore2.Init();
            Platform.AuthEngineRegistry.setEngine<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Leashing>(new AccessUtilities.AuthV2Stub());
            ConfigurationTests.StoreLeashingProbe();
        }

        // ---- the clients as the app creates them: ClientRegistry -> PortalClient, whose URL is the setting ----
        // Only the version check can be reached: every ApiClientBase request (PATCH as PUT with
        // invoke=PATCH, the version check before a call, the error-code mapping, the re-authentication
        // after an expired token) first forms its URL or reads its envelope key from the hidden
        // Resources.StringTable, whose accessors return null.

        private const string AppVersion = "3.2.1";

        /// <summary>
        /// The platform's device service, as Android registers it: this device's facts and a folder.
        /// </summary>
        internal class TestDevice : DeviceServiceImpl
        {
            private readonly string iFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "access-tests-device");

            protected override Cyteno.Core.Services.DeviceInfo doGetDeviceInformation()
            {
                return new DeviceInfoImpl { AppVersion = AppVersion, UDID = "udid-1", Hardware = "Pixel", AppPackageName = "com.cyrodor.access", AppPackageType = AppPackage.Wallet };
            }

            protected override string doPath(DeviceFolder folder) { return iFolder; }
            protected override string doPathCombine(params string[] paths) { return System.IO.Path.Combine(paths); }
            protected override bool doDirectoryExists(string path) { return Directory.Exists(path); }
            protected override bool doDirectoryCreate(string path) { Directory.CreateDirectory(path); return true; }
            protected override bool doFileExists(string path) { return File.Exists(path); }
            protected override bool doFileDelete(string path) { File.Delete(path); return true; }
        }

        internal static readonly TestDevice sDevice = new TestDevice();

        /// <summary>
        /// Points the app at a server through its settings and returns the main client, with no
        /// version known yet.
        /// </summary>
        private static PortalClient Main(string serverUrl, string apiUrl = "")
        {
            Device.SetDeviceService(sDevice);
            Configuration configuration = Configuration.Get();
            // The server address first: changing it empties the API address.
            configuration.ServerUrl = serverUrl;
            configuration.ApiUrl = apiUrl;
            PortalClient main = ClientRegistry.GetOrRegisterMain();
            main.ClearVersion();
            return main;
        }

        [Theory]
        [InlineData(500, "down")]
        [InlineData(200, "")]
        public async Task AVersionCheckThatGetsNoVersionFailsAndIsMadeAgainNextTime(int status, string body)
        {
            iAnswer = c => Reply(c, status, body);
            PortalClient main = Main(iBase);

            var e = await Assert.ThrowsAsync<ServiceException>(() => main.VerifyVersion());
            await Assert.ThrowsAsync<ServiceException>(() => main.VerifyVersion());

            Assert.Equal(ErrorCodes.CANNOT_RETREIVE_API_VERSION, e.GetExceptionCode());
            Assert.Equal(2, iReceived.Count);
            Assert.All(iReceived, r => { Assert.Equal("GET", r.Method); Assert.EndsWith(AppVersion, r.Path); });
        }

        [Fact]
        public async Task TheVersionCheckGoesToTheApiAddressTheServerHandedOutRatherThanTheEnteredOne()
        {
            iAnswer = c => Reply(c, 500, "");
            PortalClient main = Main("http://127.0.0.1:" + FreePort() + "/", iBase);

            await Assert.ThrowsAsync<ServiceException>(() => main.VerifyVersion());

            Assert.Single(iReceived);
        }

        [Fact]
        public async Task NoVersionRequestIsMadeWithoutAServerAddressOrOnceAVersionIsKnown()
        {
            var reported = new List<string>();
            PortalClient main = Main(string.Empty);

            await main.VerifyVersion(default(CancellationToken), reported.Add);
            Main(iBase).SetVersion("3.0.0");
            await main.VerifyVersion(default(CancellationToken), reported.Add);
            main.ClearVersion();

            Assert.Empty(iReceived);
            Assert.Equal(new[] { "3.0.0" }, reported);
        }
    }
}
