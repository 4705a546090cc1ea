/*
 * Connects the app to a portal server: it resolves the device platform, hands out the per-area API
 * clients, stores tokens and callbacks, loads portal settings, checks the server API version and
 * fetches the server's pinned root certificate. Each client getter creates its client on first
 * use, passing this instance, and reuses that same object afterwards, so clients share the tokens,
 * URL provider and version stored here. VerifyVersion is the step that fills the device token, the
 * optional account token and the known minimum version from the server's version response. Both
 * certificate paths parse the PEM-free base64 entries of a trusted list into BouncyCastle
 * certificates. They then walk the TLS chain, looking for an element signed by one of those
 * entries. Token and event handling is delegated to callbacks set by the host app; with no
 * callback set, these methods return false or empty.
 */
using Org.BouncyCastle.X509;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Polly;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;
using Xamarin.Forms;
using Accounts;
using AccountClient;
using Resources;
using Sessions;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace App.Auth
{
    /// <summary>
    /// Holds connection identity (URL provider, device, signature, SDK id), mutable tokens and
    /// version state, and lazily created API clients for one portal.
    /// </summary>
    public class PortalClient
    {
        private const string DEVICE_IPAD = "iPad";
        private const string DEVICE_IPHONE = "iPhone";
        private const string DEVICE_IPOD = "iPod";

        public const string SimulatorModelName = "Simulator";

        /// <summary>
        /// Passed to Polly's RetryAsync, so a failing root-certificate request may run once plus up
        /// to this many retries.
        /// </summary>
        private const int MAX_RETRY = 3;
        private static readonly string TAG = typeof(PortalClient).FullName;
        private AccessReportEndpoint _accessReportEndpoint;
        private AccessRuleEndpoint _accessRuleEndpoint;
        private AccountApi _accountApi;
        private BuildingAccessClient _buildingAccessClient;
        private BuildingMapClient _buildingMapClient;
        private BuildingSystemClient _buildingSystemClient;
        private CardSystemClient _cardSystemClient;
        private CardTypeService _cardTypeService;
        private CertificateService _certificateService;
        private CompanyService _companyService;
        private ContactService _contactService;
        private LogSender _logSender;
        private DeviceInfoService _deviceInfoService;
        private ApplePassEndpoint _applePassEndpoint;
        private FirmwareClient _firmwareClient;
        private LicenseClient _licenseClient;
        private MediaClient _mediaClient;
        private NotificationRuleClient _notificationRuleClient;
        private PasswordClient _passwordClient;
        private RangeAdjustClient _rangeAdjustClient;
        private ReaderClient _readerClient;
        private CartonInformationClient _cartonInformationClient;
        private UserApiClient _userApiClient;
        private DeviceSettingsService _deviceSettingsService;
        private MqttConfigClient _mqttConfigClient;
        private EmailTemplateClient _emailTemplateClient;
        private DeviceClient _deviceClient;
        private ApiEventStatsClient _apiEventStatsClient;
        private BleEventStatsClient _bleEventStatsClient;
        private EventStatsClient _eventStatsClient;
        /// <summary>
        /// Set once in the constructor and returned as is by GetDevice.
        /// </summary>
        private readonly DeviceProfile _nativeDevice;
        /// <summary>
        /// Filled only by VerifyVersion, and only when the version response carries the token key;
        /// stays null until then.
        /// </summary>
        private string _accountToken;
        /// <summary>
        /// Filled by VerifyVersion from the version-code key of the server response and returned by
        /// GetDeviceToken.
        /// </summary>
        private string _appVerToken;
        /// <summary>
        /// Callback that HandleAppEvent forwards to; its bool result is passed back as whether the
        /// event was consumed.
        /// </summary>
        private Func<AppEvent, bool> _appEventDeletgate;
        private Func<long, string, Task<bool>> _onAccountTokenChange;
        private Func<long, Task<string>> _onAccountTokenRetrieve;
        private string _notificationToken;
        /// <summary>
        /// Computed once in the constructor; readonly, so the platform cannot change for this
        /// instance.
        /// </summary>
        private readonly string _platform;
        private readonly string _signature;
        private readonly Func<string> _baseUrlFunction;

        private Func<string> _getVersionFunc;
        private Func<string, bool> _setVersionFunc;
        /// <summary>
        /// Holds the constructor's versionClientKnown argument and is what GetVersionClientKnown
        /// returns, appended to the settings and version URLs; it is distinct from
        /// _versionClientKnown below.
        /// </summary>
        private readonly string _versionClientCurrent;
        private Func<long, AccountContext> _accountLookup;
        private Func<long, UserContext> _accountProvider;
        private string _sdkUUID = string.Empty;
        /// <summary>
        /// Cached minimum version from the server; empty means VerifyVersion still has to fetch it.
        /// </summary>
        private string _versionClientKnown = string.Empty;
        /// <summary>
        /// Static, so one version fetch at a time runs across every PortalClient instance in the
        /// process.
        /// </summary>
        private static SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public PortalClient(Func<string> getUrl, DeviceProfile device, string notificationToken, string versionClientKnown,
            string signature, string sdkUUID = "")
        {
            _baseUrlFunction = getUrl;
            _nativeDevice = device;
            // Goes through the same private setter that SetNotificationToken uses.
            StoreNotificationToken(notificationToken);
            _versionClientCurrent = versionClientKnown;
            _signature = signature;
            try
            {
                // Device.OnPlatform picks one of three candidates by running platform;
                // GetPlatform(device.GetHardware()) is evaluated first as an argument, so its
                // result exists even when another candidate is chosen.
                _platform = Xamarin.Forms.Device.OnPlatform(GetPlatform(device.GetHardware()), StringTable.GetIosPlatformName(), StringTable.GetAndroidPlatformName());
            }
            catch (Exception e)
            {
                // If platform selection throws, the raw hardware string is used unchanged.
                _platform = device.GetHardware();
            }

            SetSdkUuid(sdkUUID);

        }

        public DeviceProfile GetDevice()
        {
            return _nativeDevice;
        }

        public string GetAccountToken()
        {
            return _accountToken;
        }

        private void SetAccountToken(string token)
        {
            _accountToken = token;
        }

        public string GetDeviceToken()
        {
            return _appVerToken;
        }

        private void SetDeviceToken(string token)
        {
            _appVerToken = token;
        }

        public Func<AppEvent, bool> GetAppEventHandler()
        {
            return _appEventDeletgate;
        }

        public void SetAppEventDelegate(Func<AppEvent, bool> value)
        {
            _appEventDeletgate = value;
        }
        public Func<long, string, Task<bool>> GetAccountTokenHandler()
        {
            return _onAccountTokenChange;
        }

        public void SetOnAccountTokenChange(Func<long, string, Task<bool>> value)
        {
            _onAccountTokenChange = value;
        }
        
        public Func<long, Task<string>> GetUserTokenHandler()
        {
            return _onAccountTokenRetrieve;
        }

        public void SetOnAccountTokenRetrieve(Func<long, Task<string>> value)
        {
            _onAccountTokenRetrieve = value;
        }

        public string GetNotificationToken()
        {
            return _notificationToken;
        }

        private void StoreNotificationToken(string token)
        {
            _notificationToken = token;
        }

        public string GetPlatform()
        {
            return _platform;
        }

        public string GetSignature()
        {
            return _signature;
        }

        public string GetSdkUuid()
        {
            return _sdkUUID;
        }

        private void SetSdkUuid(string sdkUUID)
        {
            _sdkUUID = sdkUUID;
        }

        public Func<string> GetUrlProvider()
        {
            return _baseUrlFunction;
        }

        /// <summary>
        /// Returns the cached server version when present; otherwise asks the getter set by
        /// SetVersionStoring, or yields null when none is set.
        /// </summary>
        public string GetVersion()
        {
            if (!string.IsNullOrEmpty(_versionClientKnown))
            {
                return _versionClientKnown;
            }
            return _getVersionFunc?.Invoke();
        }

        /// <summary>
        /// Updates the in-memory cache and then forwards the value to the stored setter; the
        /// setter's bool result is ignored.
        /// </summary>
        public void SetVersion(string value)
        {
            _versionClientKnown = value;
            _setVersionFunc?.Invoke(value);
        }

        /// <summary>
        /// Returns the constructor's version argument, not the value set by SetVersion.
        /// </summary>
        public string GetVersionClientKnown()
        {
            return _versionClientCurrent;
        }

        /// <summary>
        /// Each accessor below follows the same pattern: on first call it creates the client
        /// through ResourceFactory with this instance, stores it in its field and returns that same
        /// object on every later call.
        /// </summary>
        public AccessReportEndpoint GetNotifier()
        {
            _accessReportEndpoint = _accessReportEndpoint ?? ResourceFactory.CreateResource<AccessReportEndpoint>(this);
            return _accessReportEndpoint;
        }

        public AccessRuleEndpoint GetUserStore()
        {
            _accessRuleEndpoint = _accessRuleEndpoint ?? ResourceFactory.CreateResource<AccessRuleEndpoint>(this);
            return _accessRuleEndpoint;
        }

        public AccountApi GetAccountStore()
        {
            _accountApi = _accountApi ?? ResourceFactory.CreateResource<AccountApi>(this);
            return _accountApi;
        }

        public BuildingAccessClient GetConfigStore()
        {
            _buildingAccessClient = _buildingAccessClient ?? ResourceFactory.CreateResource<BuildingAccessClient>(this);
            return _buildingAccessClient;
        }

        public BuildingMapClient GetSessionStore()
        {
            _buildingMapClient = _buildingMapClient ?? ResourceFactory.CreateResource<BuildingMapClient>(this);
            return _buildingMapClient;
        }

        public BuildingSystemClient GetDeviceStore()
        {
            _buildingSystemClient = _buildingSystemClient ?? ResourceFactory.CreateResource<BuildingSystemClient>(this);
            return _buildingSystemClient;
        }

        public CardSystemClient GetLogStore()
        {
            _cardSystemClient = _cardSystemClient ?? ResourceFactory.CreateResource<CardSystemClient>(this);
            return _cardSystemClient;
        }

        public CardTypeService GetCacheStore()
        {
            _cardTypeService = _cardTypeService ?? ResourceFactory.CreateResource<CardTypeService>(this);
            return _cardTypeService;
        }

        public CertificateService GetTokenStore()
        {
            _certificateService = _certificateService ?? ResourceFactory.CreateResource<CertificateService>(this);
            return _certificateService;
        }

        public CompanyService GetProfileStore()
        {
            _companyService = _companyService ?? ResourceFactory.CreateResource<CompanyService>(this);
            return _companyService;
        }

        public DeviceSettingsService GetSessionService()
        {
            _deviceSettingsService = _deviceSettingsService ?? ResourceFactory.CreateResource<DeviceSettingsService>(this);
            return _deviceSettingsService;
        }

        public MqttConfigClient GetNetworkService()
        {
            _mqttConfigClient = _mqttConfigClient ?? ResourceFactory.CreateResource<MqttConfigClient>(this);
            return _mqttConfigClient;
        }

        public EmailTemplateClient GetStorageService()
        {
            _emailTemplateClient = _emailTemplateClient ?? ResourceFactory.CreateResource<EmailTemplateClient>(this);
            return _emailTemplateClient;
        }

        public ContactService GetEventStore()
        {
            _contactService = _contactService ?? ResourceFactory.CreateResource<ContactService>(this);
            return _contactService;
        }

        public LogSender GetRequestQueue()
        {
            _logSender = _logSender ?? ResourceFactory.CreateResource<LogSender>(this);
            return _logSender;
        }

        public DeviceInfoService GetReportStore()
        {
            _deviceInfoService = _deviceInfoService ?? ResourceFactory.CreateResource<DeviceInfoService>(this);
            return _deviceInfoService;
        }

        public ApplePassEndpoint GetMetricStore()
        {
            _applePassEndpoint = _applePassEndpoint ?? ResourceFactory.CreateResource<ApplePassEndpoint>(this);
            return _applePassEndpoint;
        }

        public FirmwareClient GetThemeStore()
        {
            _firmwareClient = _firmwareClient ?? ResourceFactory.CreateResource<FirmwareClient>(this);
            return _firmwareClient;
        }

        public LicenseClient GetResourceLoader()
        {
            // Unlike the other accessors, this client is built directly with its constructor
            // rather than through ResourceFactory.
            _licenseClient = _licenseClient ?? new LicenseClient(this);
            return _licenseClient;
        }

        public MediaClient GetNavigator()
        {
            _mediaClient = _mediaClient ?? ResourceFactory.CreateResource<MediaClient>(this);
            return _mediaClient;
        }

        public NotificationRuleClient GetAnalytics()
        {
            _notificationRuleClient = _notificationRuleClient ?? ResourceFactory.CreateResource<NotificationRuleClient>(this);
            return _notificationRuleClient;
        }

        public PasswordClient GetSyncEngine()
        {
            _passwordClient = _passwordClient ?? ResourceFactory.CreateResource<PasswordClient>(this);
            return _passwordClient;
        }

        public ReaderClient GetPreferences()
        {
            _readerClient = _readerClient ?? ResourceFactory.CreateResource<ReaderClient>(this);
            return _readerClient;
        }

        public RangeAdjustClient GetTransport()
        {
            _rangeAdjustClient = _rangeAdjustClient ?? ResourceFactory.CreateResource<RangeAdjustClient>(this);
            return _rangeAdjustClient;
        }

        public UserApiClient GetAuthService()
        {
            _userApiClient = _userApiClient ?? ResourceFactory.CreateResource<UserApiClient>(this);
            return _userApiClient;
        }

        public DeviceClient GetSessionKeeper()
        {
            _deviceClient = _deviceClient ?? ResourceFactory.CreateResource<DeviceClient>(this);
            return _deviceClient;
        }

        public CartonInformationClient GetCacheEntries()
        {
            _cartonInformationClient = _cartonInformationClient ?? ResourceFactory.CreateResource<CartonInformationClient>(this);
            return _cartonInformationClient;
        }

        public EventStatsClient GetRouter()
        {
            _eventStatsClient = _eventStatsClient ?? ResourceFactory.CreateResource<EventStatsClient>(this);
            return _eventStatsClient;
        }

        public BleEventStatsClient GetStorageAdapter()
        {
            _bleEventStatsClient = _bleEventStatsClient ?? ResourceFactory.CreateResource<BleEventStatsClient>(this);
            return _bleEventStatsClient;
        }

        public ApiEventStatsClient GetMessaging()
        {
            _apiEventStatsClient = _apiEventStatsClient ?? ResourceFactory.CreateResource<ApiEventStatsClient>(this);
            return _apiEventStatsClient;
        }

        /// <summary>
        /// Lets the host persist the version; GetVersion falls back to getFunc only while the
        /// in-memory cache is empty, and SetVersion pushes every new value to setFunc.
        /// </summary>
        public void SetVersionStoring(Func<string> getFunc, Func<string, bool> setFunc)
        {
            _getVersionFunc = getFunc;
            _setVersionFunc = setFunc;
        }

        /// <summary>
        /// Clears only the in-memory cache; the persisted value behind setFunc is untouched.
        /// GetVersion may still return it through the getter, yet VerifyVersion will fetch again
        /// because it checks the field directly.
        /// </summary>
        public void ClearVersion()
        {
            _versionClientKnown = string.Empty;
        }

        /// <summary>
        /// Maps a hardware model string to a platform value from StringTable; the iPhone/iPod test
        /// runs before the iOS-prefix test, so a string starting with both gets the iPhone value.
        /// </summary>
        private string GetPlatform(string device)
        {
            // An empty hardware string yields the default platform rather than an exception.
            if (device.IsNullOrEmpty())
            {
                return StringTable.GetDefaultPlatform();
            }
            else if (device.StartsWith(StringTable.GetIphonePrefix()) || device.StartsWith(StringTable.GetIpodPrefix()))
            {
                // Both the iPhone and the iPod prefixes collapse to the same iPhone value.
                return StringTable.GetIphonePrefix();
            }
            else if (device.StartsWith(StringTable.GetIosPrefix()))
            {
                return StringTable.GetIosPrefix();
            }
            return StringTable.GetDefaultPlatform();
        }


        public void SetNotificationToken(string token)
        {
            StoreNotificationToken(token);
        }

        /// <summary>
        /// Returns null both when host is empty and when the request fails, so callers cannot tell
        /// the two apart; failures are only logged.
        /// </summary>
        public async Task<PortalSettings> RetrievePortalSettings(string host, CancellationToken cancellationToken = default(CancellationToken))
        {
            PortalSettings portalSettings = null;
            if (!string.IsNullOrEmpty(host))
            { 
                // Builds the URL by plain concatenation of host, settings path and the
                // constructor's version value, with no separator added.
                var portalSettingsUrl = string.Concat(host, StringTable.GetPortalSettingsPath(), GetVersionClientKnown());
                Log.Debug(TAG,portalSettingsUrl);
                try
                {
                    // The same 30 is used as the Polly timeout in seconds and as the request
                    // timeout passed to JSONRequest.
                    var timeOut = 30;
                    await Policy.TimeoutAsync(timeOut)
                        .ExecuteAsync(async () => portalSettings = await ExtendRetrievePortalSettings(cancellationToken, portalSettingsUrl, timeOut));
                }
                catch (Exception e)
                {
                    Log.Debug(TAG, $"{StringTable.GetLoadPortalSettingsError()}{e.Message}{StringTable.GetLoadPortalSettingsStackTrace()}{e.StackTrace}");
                }            
            }

            return portalSettings;
        }

        /// <summary>
        /// Sends a single GET using API version 1 and wraps the raw result in a PortalSettings
        /// object.
        /// </summary>
        private async Task<PortalSettings> ExtendRetrievePortalSettings(CancellationToken cancellationToken,
            string portalSettingsUrl, int timeout)
        {
            var result = await JSONRequest.GetAsync(portalSettingsUrl, null, timeout, ApiServerVersion.ApiV1, cancellationToken);
            // A cancellation that arrives during the request surfaces here; the caller catches it
            // and returns null.
            cancellationToken.ThrowIfCancellationRequested();
            return new PortalSettings(result);
        }

        /// <summary>
        /// Opens a TLS connection to the host only to inspect its certificate chain. The result is
        /// the first chain element signed by a trusted entry, re-encoded in base64 between begin
        /// and end marker lines, or empty when none is found or anything fails.
        /// </summary>
        public async Task<string> RetrieveServerRootCert(string host, CancellationToken cancellationToken = default(CancellationToken))
        {
            var serverRootCert = string.Empty;
            Log.Info(TAG, $"{StringTable.GetTryRetrieveRootCert()}{host}");
            if (!string.IsNullOrEmpty(host))
            {
                HttpWebResponse response = null;
                try
                {
                    // Hosts starting with this value are not probed at all.
                    if (host.StartsWith(StringTable.GetSslServerStart()))
                    {
                        return string.Empty;
                    }

                    // Removes one trailing character per pass for as long as the host still ends
                    // with this value.
                    while (host.EndsWith(StringTable.GetSslServerEnd()))
                    {
                        host = host.Remove(host.Length - 1);
                    }

                    var hostServerCert = host;
                    if (Regex.Match(host, StringTable.GetHttpSchemePattern()).Success)
                    {
                        hostServerCert = string.Empty;
                    }
                    else
                    {
                        // When the scheme pattern does not match, this suffix is appended to form
                        // the request target.
                        hostServerCert = host + StringTable.GetHttpsSuffix();
                    }
                    var policy = Policy
                        .Handle<WebException>()
                        .RetryAsync(MAX_RETRY);
                    var retrievedServerRootCert = string.Empty;
                    // Every entry of ServerConfig.TrustedPackages is parsed here; one malformed
                    // entry throws and the outer catch turns the whole call into an empty result.
                    var trustedServerCerts = FoundationBundleCert(ServerConfig.TrustedPackages);
                    // Sets the process-wide default cache policy for every later WebRequest, not
                    // just this one.
                    WebRequest.DefaultCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                    var request = (HttpWebRequest) WebRequest.Create(hostServerCert);

                    // No redirects and no kept-alive connection, so each attempt performs its own
                    // handshake against this exact host.
                    request.AllowAutoRedirect = false;
                    request.KeepAlive = false;
                    request.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                    request.ClientCertificates.Clear();

                    // The validation callback only records the trusted root it finds; whether the
                    // connection is accepted still depends solely on the platform's policy errors.
                    request.ServerCertificateValidationCallback += (object sender,
                        System.Security.Cryptography.X509Certificates.X509Certificate certificate2,
                        System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors) =>
                    {
                        Log.Info(TAG, StringTable.GetBuildSslChain());
                        // Rebuilds the chain from the presented certificate so ChainElements can
                        // be walked from the leaf upward.
                        chain.Build(new System.Security.Cryptography.X509Certificates.X509Certificate2(certificate2));
                        Log.Info(TAG, StringTable.GetStartingRootSearch());
                        var x509CertificateSelected = FoundValidCertFromCerts(chain, trustedServerCerts);
                        if (x509CertificateSelected != null)
                        {
                            // Stored in the outer variable, so a root found on an earlier attempt
                            // is kept across retries.
                            retrievedServerRootCert = Convert.ToBase64String(x509CertificateSelected.GetEncoded(), Base64FormattingOptions.InsertLineBreaks);
                        }
                        if (retrievedServerRootCert.IsNullOrEmpty())
                        {
                            Log.Info(TAG, StringTable.GetRootCertError()); 
                            serverRootCert = string.Empty;
                        }
                        else
                        {
                            Log.Info(TAG, StringTable.GetRootCertOk());
                            var serverCertBuilder = new StringBuilder();
                            // Wraps the base64 body, which already contains line breaks from
                            // InsertLineBreaks, between the begin and end marker lines.
                            serverCertBuilder.AppendLine(StringTable.GetRootCertBegin()); 
                            serverCertBuilder.AppendLine(retrievedServerRootCert);
                            serverCertBuilder.AppendLine(StringTable.GetRootCertEnd());
                            serverRootCert = serverCertBuilder.ToString();
                        }
                        Log.Info(TAG, $"{StringTable.GetFoundCert()}{policyErrors.ToString()}");
                        // Returning false here makes GetResponse fail with a WebException, which
                        // the retry policy handles.
                        return policyErrors == SslPolicyErrors.None;
                    };
                    var attempts = 0;
                    // Traced with no root found: call 1 raises attempts to 1 and throws, call 2
                    // raises it to 2 and throws, call 3 raises it to 3 and exits normally with an
                    // empty result.
                    await policy.ExecuteAsync(async () =>
                    {
                        // The logged number is the count before the increment, so the first
                        // attempt logs 0.
                        Log.Info(TAG, string.Format(StringTable.GetString830(), attempts++));
                        response = (HttpWebResponse) request.GetResponse();
                        // The self-thrown WebException forces a retry only while no root has been
                        // found and fewer than MAX_RETRY calls have run.
                        if (serverRootCert.IsNullOrEmpty() && attempts < MAX_RETRY)
                        {
                            Log.Info(TAG, StringTable.GetString831());
                            throw new WebException(StringTable.GetString832());
                        }
                    });
                    Log.Info(TAG, $"{StringTable.GetResponseStatusCode()}{response?.StatusCode}");
                    response?.Close();
                }
                catch (Exception e)
                {
                    // Any failure, including exhausted retries, parsing errors or an invalid URI,
                    // is logged and yields an empty string.
                    Log.Info(TAG, $"{StringTable.GetWebExceptionCatch()}{e.ToString()}");
                    serverRootCert = string.Empty;
                }
                finally
                {
                    response?.Dispose();
                }
            }
            Log.Info(TAG, $"{StringTable.GetFoundServerCertResult()}{!serverRootCert.IsNullOrEmpty()}");
            return serverRootCert;
        }

        /***
        * Handle from AppEvent for the Portal
        * @param appEvent
        * @return consume
        */
        public async Task<bool> HandleAppEvent(AppEvent appEvent)
        {
            // Runs synchronously despite being async; with no delegate set it reports the event as
            // not consumed.
            return GetAppEventHandler()?.Invoke(appEvent) ?? false;
        }

        public Task<bool> HandleAccountTokenChange(long accountID, string token)
        {
            return ExtendHandleAccountTokenChange(accountID, token);
        }

        /// <summary>
        /// Returns false without doing anything when no token-change callback is registered;
        /// otherwise awaits that callback's result.
        /// </summary>
        private async Task<bool> ExtendHandleAccountTokenChange(long accountID, string token)
        {
            if (_onAccountTokenChange == null)
                return false;
            return await _onAccountTokenChange(accountID, token);
        }

        public Task<string> RetrieveUserToken(long accountID)
        {
            return ExtendRetrieveUserToken(accountID);
        }

        private async Task<string> ExtendRetrieveUserToken(long accountID)
        {
            // For example, accountID 0 returns an empty string without invoking the callback.
            if (_onAccountTokenRetrieve == null || accountID <= 0)
                return string.Empty;
            return await _onAccountTokenRetrieve(accountID);
        }

        /// <summary>
        /// Expects base64 certificate bytes; Convert.FromBase64String throws on malformed input
        /// before parsing starts.
        /// </summary>
        private static X509Certificate FromX509CertificateToBouncyCert(string certificate)
        {
            Stream certificateStream = new MemoryStream(Convert.FromBase64String(certificate));
            return new X509CertificateParser().ReadCertificate(certificateStream);
        }
        
        /// <summary>
        /// Keeps the input order, so later searches try trusted entries in the order they were
        /// listed.
        /// </summary>
        private static List<X509Certificate> FoundationBundleCert(IList<string> certificates)
        {
            var bundleCert = new List<X509Certificate>();
            foreach (string cert in certificates)
            {
                bundleCert.Add(FromX509CertificateToBouncyCert(cert));
            }
            return bundleCert;
        }

        /// <summary>
        /// Returns the first bundle certificate whose public key verifies this chain element's
        /// signature, provided it is currently within its validity period.
        /// </summary>
        private static X509Certificate FromSystemCertToX509Cert(X509Certificate2 cert,  List<X509Certificate> bundleCert)
        {
            var certOnServer = Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(cert);
            foreach (X509Certificate x509Cert in bundleCert)
            {
                try
                {
                    // BouncyCastle's Verify throws when the signature does not match, which moves
                    // the loop on to the next bundle entry.
                    certOnServer.Verify(x509Cert.GetPublicKey());
                    if (x509Cert.IsValidNow)
                        return x509Cert;
                    // Once a signer matches but is outside its validity period, the search stops
                    // here and does not try later bundle entries.
                    return null;
                }
                catch (Exception e)
                {
                    // A failed verification is only logged; the loop continues with the next
                    // trusted certificate.
                    Log.Info(TAG,StringTable.GetCertVerificationError() + e.ToString());
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the chain from the leaf toward the root; for a chain of leaf, intermediate and
        /// root where a bundle entry signed the leaf, that entry is returned at the first step.
        /// </summary>
        private static X509Certificate FoundValidCertFromCerts(System.Security.Cryptography.X509Certificates.X509Chain chain, List<X509Certificate> bundleCert)
        {
            foreach (var thisCert in chain.ChainElements)
            {
                var trustedCert = FromSystemCertToX509Cert(thisCert.Certificate, bundleCert);
                if (trustedCert != null)
                    return trustedCert;
            }

            return null;
        }

        /// <summary>
        /// Fetches the version JSON over TLS, accepting the connection only when the platform
        /// reports no policy errors and the chain has an element signed by one of trustedCerts.
        /// Failures are raised as ServiceException with a specific error code.
        /// </summary>
        public static async Task<JSONObject> getServerVersion(string url, IList<string> trustedCerts,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            HttpWebResponse response = null;
            // Prepared once and reused for every generic failure path below.
            var exceptionToLaunch = new ServiceException(ErrorCodes.CANNOT_RETREIVE_API_VERSION, StringTable.GetRequestFailed(), null);
            // Set inside the callback so the WebException handler can tell a pinning rejection
            // apart from other network errors.
            var isHandshakeFailure = false;
            try
            {
                int timeout = 30;

                // A malformed trusted entry throws here and reaches the general catch, which
                // reports it as a version-retrieval failure.
                var trustedServerCerts = FoundationBundleCert(trustedCerts);

                var request = (HttpWebRequest) WebRequest.Create(url);

                request.AllowAutoRedirect = false;
                request.ServerCertificateValidationCallback += delegate(
                    object sender,
                    System.Security.Cryptography.X509Certificates.X509Certificate certificate2,
                    System.Security.Cryptography.X509Certificates.X509Chain chain,
                    System.Net.Security.SslPolicyErrors policyErrors)
                {
                    // Platform validation errors reject the connection before pinning is checked,
                    // so isHandshakeFailure stays false and only the TrustFailure status marks the
                    // error.
                    if (policyErrors != SslPolicyErrors.None)
                        return false;
                    chain.Build(new System.Security.Cryptography.X509Certificates.X509Certificate2(certificate2));
                    var x509CertificateSelected = FoundValidCertFromCerts(chain, trustedServerCerts);
                    isHandshakeFailure = x509CertificateSelected == null;
                    return !isHandshakeFailure;
                };
                // Uses a Polly timeout policy of 30 seconds around the synchronous GetResponse
                // call.
                await Policy.TimeoutAsync(timeout)
                    .ExecuteAsync(async () => { response = (HttpWebResponse) request.GetResponse(); });
                // A cancellation raised here is not rethrown as cancellation; the general catch
                // converts it into the generic ServiceException.
                cancellationToken.ThrowIfCancellationRequested();
                // A null response, any status other than OK or an empty body all end in the same
                // generic error.
                if (response != null)
                    if (response.StatusCode == HttpStatusCode.OK )
                    {
                        string stringResult = null;
                        using (var streamReader = new StreamReader(response.GetResponseStream()))
                        {
                            stringResult = streamReader.ReadToEnd();
                        }
                        if (!stringResult.IsNullOrEmpty())
                        {
                            return new JSONObject(stringResult);
                        }
                    
                        throw exceptionToLaunch;
                    }

                throw exceptionToLaunch;
            }
            catch (ServiceException e)
            {
                // Passes the code's own ServiceExceptions through so the WebException and general
                // handlers do not replace their error codes.
                throw e;
            }
            catch (WebException e)
            {
                // A TLS trust failure or a pinning rejection becomes SERVER_CERT_INVALID; other
                // web errors get the generic code.
                if (e.Status == WebExceptionStatus.TrustFailure || isHandshakeFailure)
                    throw new ServiceException(ErrorCodes.SERVER_CERT_INVALID, StringTable.GetRequestFailed(), null);
                throw exceptionToLaunch;
            }
            catch (Exception e)
            {
                // Any other failure, including timeouts, parse errors and cancellation, is
                // reported as CANNOT_RETREIVE_API_VERSION.
                throw exceptionToLaunch;
            }
            finally
            {
                // Runs on every path, success or failure, so the response is released even after
                // an exception.
                response?.Close();
                if (response != null) ((IDisposable) response)?.Dispose();
            }
        }

        /// <summary>
        /// Ensures the server version is known, fetching it at most once at a time through the
        /// static semaphore. onResult receives the version when it is already known or freshly set;
        /// it is not called when the base URL is empty or the fetch fails.
        /// </summary>
        public async Task VerifyVersion(CancellationToken cancellationToken = default(CancellationToken),
            Action<string> onResult = null
        )
        {
            // First check without the lock keeps the common cached path free of waiting.
            if (string.IsNullOrEmpty(_versionClientKnown))
            {
                // The wait takes no cancellation token, so a caller blocked here cannot be
                // cancelled until the current holder releases.
                await _semaphore.WaitAsync();
                try
                {
                    // Re-checks under the lock because another caller may have filled the version
                    // while this one waited.
                    if (string.IsNullOrEmpty(_versionClientKnown))
                    {
                        var baseURL = GetUrlProvider()?.Invoke() ?? string.Empty;
                        if (!string.IsNullOrEmpty(baseURL))
                        {
                            // Plain concatenation of base URL, version path and the constructor's
                            // version value, as in RetrievePortalSettings.
                            var portalVersionUrl = string.Concat(baseURL, StringTable.GetVersionPath(), GetVersionClientKnown());
                            Log.Debug(TAG,portalVersionUrl);
                            // Always validates against ServerConfig.TrustedPackages; exceptions
                            // from this call leave the version empty, so the next call tries
                            // again.
                            JSONObject resultJSON = await getServerVersion(portalVersionUrl, ServerConfig.TrustedPackages, cancellationToken);

                            // Both the minimum-version and version-code keys are required; a
                            // response with only one of them falls to the error branches.
                            if ((resultJSON.Has(StringTable.GetMinVersionKey())) && (resultJSON.Has(StringTable.GetVersionCodeKey())))
                            {
                                // If the server sends an empty minimum version, the cache stays
                                // empty and the next VerifyVersion fetches again.
                                SetVersion(resultJSON.GetString(StringTable.GetMinVersionKey()));
                                // Called before the device and account tokens are stored, so the
                                // callback cannot yet read them from this instance.
                                onResult?.Invoke(GetVersion());
                                SetDeviceToken(resultJSON.GetString(StringTable.GetVersionCodeKey()));
                                // The account token is optional; when absent, any token from an
                                // earlier response is kept.
                                if (resultJSON.Has(StringTable.GetTokenKey()))
                                {
                                    SetAccountToken(resultJSON.GetString(StringTable.GetTokenKey()));
                                }
                            }
                            else if (resultJSON.Has(StringTable.GetErrorKey()))
                            {
                                var jsonError = resultJSON.GetString(StringTable.GetErrorKey());
                                // Only this exact error value carries the server's message in
                                // CONFIG_ERROR_FROM_SERVER; any other error text gets the generic
                                // code.
                                if (string.Equals(jsonError, StringTable.GetCertificateErrorValue()))
                                {
                                    throw new ServiceException(
                                        ErrorCodes.CONFIG_ERROR_FROM_SERVER,
                                        jsonError, null);
                                }
                                throw new ServiceException(ErrorCodes.CANNOT_RETREIVE_API_VERSION, StringTable.GetRequestFailed(), null);
                            }
                            else
                            {
                                throw new ServiceException(ErrorCodes.CANNOT_RETREIVE_API_VERSION, StringTable.GetRequestFailed(), null);
                            }    
                        }
                    }
                    else
                    {
                        // Reached when a concurrent caller filled the version while this one
                        // waited on the semaphore.
                        onResult?.Invoke(_versionClientKnown);
                    }
                }
                finally
                {
                    // Released in finally so an exception from the fetch cannot leave later
                    // callers waiting forever.
                    _semaphore.Release();
                }
            }
            else
            {
                // Fast path when the version is already cached; no request and no locking.
                onResult?.Invoke(GetVersion());
            }
            
        }

        /// <summary>
        /// The lookup and provider delegates below are only stored and returned; nothing in this
        /// file invokes them.
        /// </summary>
        public Func<long, AccountContext> GetAccountLookup()
        {
            return _accountLookup;
        }

        public void SetAccountLookup(Func<long, AccountContext> value)
        {
            _accountLookup = value;
        }

        public Func<long, UserContext> GetAccountProvider()
        {
            return _accountProvider;
        }

        public void SetAccountProvider(Func<long, UserContext> value)
        {
            _accountProvider = value;
        }
    }
}
