/*
 * Lets a user view and edit the Wi-Fi settings of a Reader held in the bindable IReader property,
 * as a Xamarin.Forms view. Most property setters push each accepted change straight into IReader
 * and then recompute visibility flags: IsEnableWifi and IsWifiProfileSelected drive
 * IsShowWifiConfig, which runs updateWifiConfig and updateWifiType, which in turn set IsPersonal,
 * IsEnterprise and the enterprise and TLS flags. Scanned SSIDs come from ListWifiManager, and
 * Wi-Fi profiles come from SensorService, first through a paging viewer and otherwise through a
 * single full request. Several edits set the shared hasWifiConfigChanged flag, which gates SSID
 * rescans and is copied onto the reader by ValidData. ValidData runs the final checks before the
 * reader is saved, including loading the client PKCS#12 file with BouncyCastle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.PagingLoad;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.ViewModels;
using Org.BouncyCastle.Pkcs;
using Cyteno.Core.Services;
using ServerServices = com.cyrodor.Access.Server.Services;
using TR = com.cyrodor.Access.TranslatorUtils.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Command = Xamarin.Forms.Command;
using Device = Xamarin.Forms.Device;
using Reader = com.cyrodor.Access.Models.Reader;
using OperationResult = Cyteno.Core.Support.OperationResult;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    public partial class WifiSection: ContentView
    {
        /// <summary>
        /// Used as the tag for every log entry and toast raised here.
        /// </summary>
        private const string TAG = "[com.cyrodor.Access.CyroDor.UI.Pages.SensorConfiguration.WifiSection]";
        
        /// <summary>
        /// Overwritten on each client certificate pick, including with null when the picker is
        /// cancelled.
        /// </summary>
        private FileResult p12FileResult;

        /// <summary>
        /// Reset to null whenever a new client certificate file is picked.
        /// </summary>
        private byte[] p12DataArray;

        /// <summary>
        /// The browse code matches these with Contains against the lower-cased file name, not with
        /// EndsWith, so "Root.PEM" and "root.pem.bak" both pass; the same list is joined with ", "
        /// into the error toast.
        /// </summary>
        private readonly IList<string> certExtList = new List<string>() { ".pem", ".cert",".der",".cer","crt"  };

        /// <summary>
        /// The values are written to IReader.WifiType; elsewhere 0 is treated as personal and 1 as
        /// enterprise, and the "none" entry is listed first with value 2.
        /// </summary>
        private static readonly IList<PickerValue> wifiModeList = new List<PickerValue>()
        {
            new PickerValue(2,TR.TranslationData.WIFI_TYPE_NONE),
            new PickerValue(0,TR.TranslationData.WIFI_TYPE_PERSONAL),
            new PickerValue(1,TR.TranslationData.WIFI_TYPE_ENTERPRISE),
        };

        /// <summary>
        /// The values are WifiBand members cast to long, and WifiBandSelected casts them back when
        /// it writes IReader.WifiPreferBand.
        /// </summary>
        private static readonly IList<PickerValue> wifiBandList = new List<PickerValue>()
        {
            new PickerValue((long)WifiBand.WifiBandOff,  TR.TranslationData.SENSOR_WIFI_BAND_NONE),
            new PickerValue((long)WifiBand.S24Gband, TR.TranslationData.SENSOR_WIFI_BAND_24_G),
            new PickerValue((long)WifiBand.S5Gband,TR.TranslationData.SENSOR_WIFI_BAND_5_G),
        };

        /// <summary>
        /// Raised from the IsEnableWifi setter only when the value really changes and IReader is
        /// not null.
        /// </summary>
        public Action<bool> OnEnableWifiChanged { get; set; }

        private object LOCK = new object();
        /// <summary>
        /// TwoWay and without a propertyChanged callback; changes to the reader are handled instead
        /// in the OnPropertyChanged override, which sees the name "IReader".
        /// </summary>
        public static readonly BindableProperty IReaderProperty =
            BindableProperty.Create("IReader", typeof (Reader), typeof (WifiSection), default(Reader), propertyChanged:null,defaultBindingMode:BindingMode.TwoWay);

        public Reader IReader
        {
            get => (Reader) GetValue(IReaderProperty);
            // Records the reader's current Wi-Fi name before SetValue raises the change; a binding
            // that writes through SetValue directly does not run this setter.
            set
            {
                iCurrentWifiName = value?.WifiName;
                SetValue(IReaderProperty,value);
            }
        }

        /// <summary>
        /// This and the two password-visibility properties below are OneWay and are set to true by
        /// the constructor.
        /// </summary>
        public static readonly BindableProperty IsShowBuildWifiPasswordProperty =
            BindableProperty.Create("IsShowBuildWifiPassword",typeof(bool),typeof(EntryWithLabel),false,BindingMode.OneWay);

        public bool IsShowBuildWifiPassword
        {
            get => (bool)GetValue(IsShowBuildWifiPasswordProperty);
            set => SetValue(IsShowBuildWifiPasswordProperty,value);
        }

        public static readonly BindableProperty IsShowEnterWifiPasswordProperty =
            BindableProperty.Create("IsShowEnterWifiPassword",typeof(bool),typeof(EntryWithLabel),false,BindingMode.OneWay);

        public bool IsShowEnterWifiPassword
        {
            get => (bool)GetValue(IsShowEnterWifiPasswordProperty);
            set => SetValue(IsShowEnterWifiPasswordProperty,value);
        }

        
        public static readonly BindableProperty IsShowBuildP12WifiPasswordProperty =
            BindableProperty.Create("IsShowBuildP12CertPassword",typeof(bool),typeof(EntryWithLabel),false,BindingMode.OneWay);

        public bool IsShowBuildP12CertPassword
        {
            get => (bool)GetValue(IsShowBuildP12WifiPasswordProperty);
            set => SetValue(IsShowBuildP12WifiPasswordProperty,value);
        }
        

        /// <summary>
        /// InitializeComponent must run first so that named XAML elements such as btnRootCert and
        /// wifiSSIDPicker exist before any command uses them.
        /// </summary>
        public WifiSection()
        {
            InitializeComponent();
            IsShowBuildWifiPassword = true;
            IsShowEnterWifiPassword = true;
            IsShowBuildP12CertPassword = true;
        }
               
        
        private bool isShowSection;
        /// <summary>
        /// Raises a change on every assignment, even when the value is the same.
        /// </summary>
        public bool IsShowSection
        {
            get => isShowSection;
            set
            {
                isShowSection = value;
                OnPropertyChanged();
            }
        }

        private bool isEnableWifi;
        public bool IsEnableWifi
        {
            get => isEnableWifi;
            // Order matters: EnableWifiConfig is written to the reader before IsShowWifiConfig is
            // assigned, because updateWifiType reads it to decide whether to wipe the stored Wi-Fi
            // fields. Turning Wi-Fi off therefore sets IsShowWifiConfig to false, which runs
            // updateWifiConfig(false) and clears the reader's credentials. When IReader is null
            // only the backing field changes and none of these side effects run.
            set
            {
                if(!SetProperty(ref isEnableWifi, value)) return;
                if (IReader == null) return;
                IReader.EnableWifiConfig = IsEnableWifi;
                IsShowWifiConfig = IsEnableWifi && !isWifiProfileSelected;
                IsShowWifiProfile = IsEnableWifi && IReader.IsSupportWifiProfile();
                OnEnableWifiChanged?.Invoke(value);
            }
        }

        private bool isPersonal;
        public bool IsPersonal
        {
            get => isPersonal;
            set
            {
                SetProperty(ref isPersonal, value);
            }
        }

        private bool isEnterprise;
        public bool IsEnterprise
        {
            get => isEnterprise;
            // Turning enterprise off first turns off TLS mutual authentication, which also drops
            // the root certificate. The ternary reads as (value && mode != null) ? mode.Value == 2
            // : false, so enterprise with mode value 2 gives true, and enterprise with mode 1 or
            // no mode gives false. These steps run even when SetProperty rejects an unchanged
            // value.
            set
            {
                if(!value)
                    IsTlsMutualAuthentication = false;
                SetProperty(ref isEnterprise, value);
                IsWifiEnterpriseAutomatic = value && WifiEnterpriseModeSelected!=null?WifiEnterpriseModeSelected.Value == 2: false;
                OnPropertyChanged(nameof(IsShowP12Password));

            }
        }

        
        public static readonly BindableProperty WifiProfileViewPagingProperty =
            BindableProperty.Create("WifiProfileViewerPaging",typeof(GenericObjectViewerPaging),typeof(SensorProfileSection),default(GenericObjectViewerPaging),propertyChanged:null,defaultBindingMode:BindingMode.OneWay);

        public GenericObjectViewerPaging WifiProfileViewerPaging
        {
            get => (GenericObjectViewerPaging) GetValue(WifiProfileViewPagingProperty);
            set => SetValue(WifiProfileViewPagingProperty,value);
        }

        /// <summary>
        /// Dereferences IReader without a null check; it is raised from updateWifiConfig whenever
        /// the Wi-Fi config visibility is refreshed.
        /// </summary>
        public bool IsShowAntennaConfig => IReader.IsInline() && IsEnableWifi;

        private bool isUseWifiExternalAntenna;

        public bool IsUseWifiExternalAntenna
        {
            get => isUseWifiExternalAntenna;
            set
            {
                // Writes to the reader only for a real change with a reader present;
                // updateWifiType feeds the reader's own value back in here.
                if(!SetProperty(ref isUseWifiExternalAntenna, value)) return;
                if (IReader == null) return;
                IReader.UseWifiExternalAntenna = IsUseWifiExternalAntenna;
            }
        }

        private bool isAllowSelfUpdate;
        
        public bool IsAllowSelfUpdate
        {
            get => isAllowSelfUpdate;
            set
            {
                if(!SetProperty(ref isAllowSelfUpdate, value) ) return;
                if (IReader == null) return;
                IReader.AllowSelfUpdate = isAllowSelfUpdate;
              
            }
        }

        private bool isTlsMutualAuthentication;

        public bool IsTlsMutualAuthentication
        {
            get => isTlsMutualAuthentication;
            // Switching off discards the reader's root certificate before the field is stored, and
            // this also happens when the field is already false.
            set
            {
                if(!value && IReader != null)
                    IReader.WifiRootCert = null;
                SetProperty(ref isTlsMutualAuthentication, value);
            }
        }
        
        private bool isShowWifiProfile;

        public bool IsShowWifiProfile
        {
            get => isShowWifiProfile;
            // RefreshProfileIDs loads profiles only while this is true.
            set
            {
                isShowWifiProfile = value;
                OnPropertyChanged();
            }
        }

        private bool isShowWifiConfig;

        public bool IsShowWifiConfig
        {
            get => isShowWifiConfig;
            // Calls updateWifiConfig on every assignment, even an unchanged one, so assigning the
            // current value still refreshes the type flags and the derived visibility.
            set
            {
                isShowWifiConfig = value;
                updateWifiConfig(isShowWifiConfig);
                OnPropertyChanged();
            }
        }

        private bool isWifiProfileSelected;

        public bool IsWifiProfileSelected
        {
            get => isWifiProfileSelected;
            // When a profile supplies the configuration, the manual Wi-Fi fields are hidden; with
            // Wi-Fi disabled they stay hidden either way.
            set
            {
                isWifiProfileSelected = value;
                IsShowWifiConfig = IsEnableWifi && !isWifiProfileSelected;
            }
        }
        
        private IList<PickerValue> wifiProfileValues;

        public IList<PickerValue> WifiProfileValues
        {
            get => wifiProfileValues;
            set => SetProperty(ref wifiProfileValues, value);
        }

        private PickerValue wifiProfileSelected;

        public PickerValue WifiProfileSelected
        {
            get => wifiProfileSelected;
            set
            {
                // A null selection is rejected by SetProperty, and the extra null check covers the
                // initial field. The reader then decides through IsConfigWithWifiProfile whether
                // the chosen profile replaces the manual config. Once set, the change flag stays
                // set, because it is ORed with its previous value.
                if(!SetProperty(ref wifiProfileSelected, value))
                    return;
                if(wifiProfileSelected == null) return;
                IReader.WifiProfileID = wifiProfileSelected.Value;
                IsWifiProfileSelected = IReader.IsConfigWithWifiProfile();
                hasWifiConfigChanged = IsWifiProfileSelected || hasWifiConfigChanged;
              
            }
        }

        private bool isSelectedSSID;

        public bool IsSelectedSSID
        {
            get => isSelectedSSID;
            set => SetProperty(ref isSelectedSSID, value);
        }

        private IList<ItemData> wifiSSIDValues;
        
        public IList<ItemData> WifiSSIDValues
        {
            get => wifiSSIDValues;
            set => SetProperty(ref wifiSSIDValues, value);
        }

        private ItemData wifiSSIDSelected;

        /// <summary>
        /// Read-only; RefreshWifiSSID assigns the backing field directly, so no change notification
        /// is raised for it.
        /// </summary>
        public ItemData WifiSSIDSelected
        {
            get => wifiSSIDSelected;
        }

        private IList<PickerValue> wifiBandValues = wifiBandList;
        
        public IList<PickerValue> WifiBandValues
        {
            get => wifiBandValues;
            set => SetProperty(ref wifiBandValues, value);
        }
        
        private PickerValue wifiBandSelected;

        public PickerValue WifiBandSelected
        {
            get => wifiBandSelected;
            set
            {
                // The reader is updated only when SetProperty accepts the value, which excludes
                // null and repeats.
                if(SetProperty(ref wifiBandSelected, value)) IReader.WifiPreferBand = (WifiBand) wifiBandSelected.Value;
              
            }
        }
        

        /// <summary>
        /// Computed from the backing fields; the free-text name entry is meant for when no scanned
        /// SSID matched the reader's name.
        /// </summary>
        public bool IsShowWifiName => isShowWifiConfig && !IsSelectedSSID;

        private string currentWifiName = string.Empty;
        
        private string wifiName;

        public string WifiName
        {
            get => wifiName;
            set
            {
                // An empty string passes SetProperty, because only null is rejected, and is
                // written to the reader. Only a non-empty name marks the config as changed, so
                // clearing the name to "" leaves the flag as it was.
                if(!SetProperty(ref wifiName, value)) return;
                IReader.WifiName = wifiName;
                hasWifiConfigChanged = !string.IsNullOrEmpty(wifiName) || hasWifiConfigChanged;

            }
        }

        /// <summary>
        /// Starts true; ValidData requires a personal-network password only while this is set.
        /// </summary>
        private bool isWifiNameChanged = true;

        private string wifiPassPlaceHolder;

        public string WifiPassPlaceHolder
        {
            get => wifiPassPlaceHolder;
            set => SetProperty(ref wifiPassPlaceHolder, value);
        }

        private string wifiPass;

        public string WifiPass
        {
            get => wifiPass;
            set
            {
                // ConfigWifiPassword follows whether a password is present, so updateWifiType's
                // reset to "" also turns it off when a password was stored before.
                if(!SetProperty(ref wifiPass,value))return;
                IReader.ConfigWifiPassword = !string.IsNullOrEmpty(wifiPass);
                IReader.WifiPassword = wifiPass;
            }
        }
        
        private string passwordCellTitle;

        public string PasswordCellTitle
        {
            get => passwordCellTitle;
            set => SetProperty(ref passwordCellTitle, value);
        }

        private bool isWifiTypeEnable;

        public bool IsWifiTypeEnable
        {
            get => isWifiTypeEnable;
            set => SetProperty(ref isWifiTypeEnable, value);
        }

        private IList<PickerValue> wifiTypeValues = wifiModeList;

        public IList<PickerValue> WifiTypeValues
        {
            get => wifiTypeValues;
            set => SetProperty(ref wifiTypeValues, value);
        }

        private PickerValue wifiTypeSelected;
        
        public PickerValue WifiTypeSelected
        {
            get => wifiTypeSelected;
            set
            {
                // After the reader's type is set, updateWifiType recomputes IsPersonal and
                // IsEnterprise from that type.
                if(!SetProperty(ref wifiTypeSelected, value)) return;
                if(wifiTypeSelected == null) return;
                IReader.WifiType = (int) wifiTypeSelected.Value;
                updateWifiType();
            }
        }

        private IList<PickerValue> wifiEnterpriseModeValues;

        public IList<PickerValue> WifiEnterpriseModeValues
        {
            get => wifiEnterpriseModeValues;
            set => SetProperty(ref wifiEnterpriseModeValues, value);
        }

        private PickerValue wifiEnterpriseModeSelected;

        public PickerValue WifiEnterpriseModeSelected
        {
            get => wifiEnterpriseModeSelected;
            set
            {
                if(!SetProperty(ref wifiEnterpriseModeSelected, value))
                    return;

                // The previous reader mode is kept so that the change flag is raised only when the
                // reader value really differs. Mode value 2 turns on IsWifiEnterpriseAutomatic,
                // but only while enterprise is selected.
                if(wifiEnterpriseModeSelected == null) return;
                var oldValue = IReader.EnterpriseWifiMode;
                IReader.EnterpriseWifiMode = (int) wifiEnterpriseModeSelected.Value;
                IsWifiEnterpriseAutomatic = IsEnterprise && wifiEnterpriseModeSelected.Value == 2;
                hasWifiConfigChanged = oldValue != IReader.EnterpriseWifiMode || hasWifiConfigChanged;
            }
        }

        private bool isWifiEnterpriseAutomatic;

        public bool IsWifiEnterpriseAutomatic
        {
            get => isWifiEnterpriseAutomatic;
            set
            {
                // The TLS certificate area is recomputed even when the value is unchanged, so it
                // follows the current IsEnterprise too: enterprise with a non-automatic mode shows
                // it.
                SetProperty(ref isWifiEnterpriseAutomatic, value);
                IsShowTlsCert = !value && IsEnterprise;
                OnPropertyChanged(nameof(IsShowP12Password));
            }
        }

        private bool isShowTlsCert;

        public bool IsShowTlsCert
        {
            get => isShowTlsCert;
            set => SetProperty(ref isShowTlsCert, value);
        }

        private string wifiEnterpriseUsername;

        public string WifiEnterpriseUsername
        {
            get => wifiEnterpriseUsername;
            set
            {
                if(SetProperty(ref wifiEnterpriseUsername, value))
                    IReader.EnterpriseWifiUserName = wifiEnterpriseUsername;

            }
        }

        private string wifiEnterprisepassword;

        public string WifiEnterprisepassword
        {
            get => wifiEnterprisepassword;
            set
            {
                if(SetProperty(ref wifiEnterprisepassword, value))
                IReader.EnterpriseWifiPassword = wifiEnterprisepassword;
            }
        }

        private string rootCertTitle;

        public string RootCertTitle
        {
            get => rootCertTitle;
            set => SetProperty(ref rootCertTitle, value);
        }

        private string p12CertTitle;

        public string P12CertTitle
        {
            get => p12CertTitle;
            set => SetProperty(ref p12CertTitle, value);
        }
        
        private string sensorP12Pass;

        public string SensorP12Pass
        {
            get => sensorP12Pass;
            set
            {
                // validClientP12File reads this passphrase back through
                // IReader.WifiClientP12Password.
                if(SetProperty(ref sensorP12Pass, value))
                    IReader.WifiClientP12Password = sensorP12Pass;
            }
        }

        private bool isSelectedP12Cert;

        public bool IsSelectedP12Cert
        {
            get => isSelectedP12Cert;
            set
            {
                // Raises IsShowP12Password as well, because that value depends on this flag.
                isSelectedP12Cert = value;
                OnPropertyChanged(nameof(IsSelectedP12Cert));
                OnPropertyChanged(nameof(IsShowP12Password));
            }
        }

        /// <summary>
        /// A sticky flag: the setters and browse methods only set it to true or OR it with a new
        /// condition. It allows RefreshWifiSSID to rescan, and ValidData copies it onto the reader.
        /// </summary>
        private bool hasWifiConfigChanged;
        
        /// <summary>
        /// The P12 passphrase entry appears only for enterprise Wi-Fi with a picked client file and
        /// a non-automatic enterprise mode.
        /// </summary>
        public bool IsShowP12Password => IsEnterprise && IsSelectedP12Cert && !IsWifiEnterpriseAutomatic;
        

        /// <summary>
        /// Returns false and leaves storage untouched when the value equals the current one or is
        /// null. Callers use the result to skip writing to the reader, which also means a reference
        /// property cannot be cleared to null through this helper.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null) 
        {
            if (EqualityComparer<T>.Default.Equals(storage, value) || value==null)
                return false;


            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// RefreshWifiSSID clears this before it requests the list, so a failed request does not
        /// retry on this flag's account.
        /// </summary>
        private bool needInitSsidList;

        /// <summary>
        /// A new Command is created on each read of the property.
        /// </summary>
        public ICommand RefreshCommand => new Command(async () =>
        {
            await doRefreshWifi();
        });
        
        public async Task RefreshWifiSSID()
        {
            // Skips entirely while ListWifiManager reports its default access point loaded, and
            // otherwise skips unless the config changed or an initial list is pending.
            if (!ListWifiManager.Current.IsDefaultAPLoaded)
            {
                try
                {
                    if(!hasWifiConfigChanged && !needInitSsidList)
                        return;
                    needInitSsidList = false;
                    var response = await ListWifiManager.Current.GetWifiList();
                    if (response.Flag == OperationResult.Values.EXECUTED)
                    {
                        if (response.Response != null)
                        {
                            // The property pattern also rules out an empty array, so an empty scan
                            // leaves the current SSID list in place.
                            if (response.Response is { Length: > 0 })
                            {
                                var wifiList = new List<ItemData>();
                                foreach (var wifi in response.Response)
                                {
                                    wifiList.Add(new ItemData(wifi.Ssid, wifi.Rssi, wifi.AuthenMode, wifi.Band));
                                }

                                // Sorts by descending signal, so an RSSI of -40 comes before -70.
                                wifiList.Sort((x, y) => y.Signal.CompareTo(x.Signal));
                                // The "new network" entry is appended last; ValidData depends on
                                // it being the final element.
                                wifiList.Add(new ItemData(TR.TranslationData.NEW_WIFI_NETWORK));
                                if (wifiList.Any())
                                {
                                    WifiSSIDValues = wifiList;
                                }

                                // Matches on exact SSID text; when several entries share the name,
                                // the last one in sorted order wins.
                                if(!string.IsNullOrEmpty(IReader.WifiName))
                                {
                                    ItemData wifiSelected = null;
                                    foreach (var wifiData in WifiSSIDValues)
                                    {
                                        if (wifiData.Text.Equals(IReader.WifiName))
                                            wifiSelected = wifiData;
                                    }
                                    wifiSSIDSelected = wifiSelected;
                                    // True only when a scanned network matched the reader's name;
                                    // a match on the "new network" entry or an empty name gives
                                    // false.
                                    IsSelectedSSID = WifiSSIDSelected != null &&
                                             !WifiSSIDSelected.Text.Equals(TR.TranslationData.NEW_WIFI_NETWORK) &&
                                             !string.IsNullOrEmpty(IReader.WifiName);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Exception(TAG, "Error when request sensor wifi list", e);
                }
            }
        }

        /// <summary>
        /// Refreshes the SSIDs first, then the profiles, one after the other.
        /// </summary>
        private async Task doRefreshWifi()
        {
            await RefreshWifiSSID();
            await RefreshProfileIDs();
        }

        private async Task RefreshProfileIDs()
        {
            if (IsShowWifiProfile)
            {
                var iSensorService = new ServerServices.SensorService();
                var sessionId = IReader.SessionID;
                // The predicate reads IReader.WifiProfileID each time it runs, so it matches the
                // reader's profile at that moment rather than at construction.
                var viewerPaging = new WifiProfileViewerPaging(iSensorService, s => s.Value == IReader.WifiProfileID,
                    sessionId);
                doHandleViewPaging(iSensorService, viewerPaging);
            }
        }

        private void doHandleViewPaging(ServerServices.SensorService sensorService, WifiProfileViewerPaging viewerPaging)
        {
            WifiProfileViewerPaging = viewerPaging;
            // Offset 0 is a fresh load: the list is cleared to null first so the picker drops
            // stale entries. Any other offset appends a page to the viewer, or replaces the list
            // when the fallback has removed the viewer.
            viewerPaging.onPagingRequestEvent +=  async (sender, arg) =>
            {
                if (arg.Request.Offset != 0)
                {
                    var data = await fetchWifiProfile(sensorService, arg.Request.SessionId);
                    // After the fallback to the non-paged request the paging viewer is gone and
                    // data holds every profile.
                    if (WifiProfileViewerPaging == null)
                        WifiProfileValues = data;
                    else
                        WifiProfileViewerPaging.AppendItemFinished(data);
                }
                else
                {
                    WifiProfileValues = null;
                    var data = await fetchWifiProfile(sensorService, arg.Request.SessionId);
                    WifiProfileValues = data;
                }
            };
        }

        private async Task<IList<PickerValue>> fetchWifiProfile(ServerServices.SensorService sensorService, ulong sessionId)
        {
            try
            {
                var viewerPaging = WifiProfileViewerPaging;

                // Pages are requested from the last profile ID and page size held by the viewer;
                // when no more items remain, the full request is used instead.
                if (viewerPaging.HasMoreItem())
                {
                    var data = await sensorService.getWifiProfiles(viewerPaging.LastWifiProfileID,
                        viewerPaging.Total, viewerPaging.CountPaging, sessionId);

                    // On the first page the total comes from the server, and a single "Loading"
                    // placeholder is kept when more pages follow; otherwise Response is set to
                    // null.
                    if (viewerPaging.Total == 0)
                    {
                        viewerPaging.Total = data.totalWifiProfile;
                        viewerPaging.Response = viewerPaging.HasMoreItem() ? new List<string>() {"Loading"} : null;
                    }
                    
                    if (data.WifiProfiles != null && data.WifiProfiles.Count > 0)
                    {
                        // When the first page already holds everything, Response is null at this
                        // point and the profiles are returned without being appended.
                        if(viewerPaging.Response?.Count==0)
                            addWifProfile(data.WifiProfiles);
                        // Profiles with key 0 are left out of the picker values.
                        var prepareData = new List<PickerValue>();
                        foreach (var wifiProfile in data.WifiProfiles)
                        {
                            if(wifiProfile.WifiProfileKey != 0)
                                prepareData.Add(new PickerValue(wifiProfile.WifiProfileKey, wifiProfile.WifiProfileName));
                        }


                        return prepareData;
                    }
                }
                else
                {
                    // With no more pages to fetch, the code switches to the non-paged request. Its
                    // result goes into IReader.WifiProfiles, and the picker values are returned.
                    return await fallBackGetWifiProfiles(sensorService, sessionId);
                }
            }
            catch (Exception e)
            {
                // Any failure of the paged request falls back to the full request, which can
                // itself throw to the caller.
                Log.Exception(TAG, "Request wifi profiles error", e);
                return await fallBackGetWifiProfiles(sensorService, sessionId);
            }

            return null;
        }

        private async Task<IList<PickerValue>> fallBackGetWifiProfiles(ServerServices.SensorService sensorService, ulong sessionId)
        {
            // Removing the viewer and turning off pull-to-refresh on the wifiProfile element makes
            // later paging events replace WifiProfileValues instead of appending.
            WifiProfileViewerPaging = null;
            wifiProfile.IsPullToRefresh = false;
            var data = await sensorService.getWifiProfiles(sessionId);
            // The full list replaces the reader's profiles, and every profile, including key 0,
            // becomes a picker value.
            IReader.WifiProfiles = data;
            var prepareData = new List<PickerValue>();
            prepareData.AddRange(data.Select(profile =>
                new PickerValue(profile.WifiProfileKey, profile.WifiProfileName)));
            return prepareData;
        }

        private void addWifProfile(IList<Models.WifiProfileModel> items)
        {
            if (items != null && items.Count > 0)
            {
                foreach (var preSet in items)
                {
                    // The reader's current profile is skipped so it is not added twice; every
                    // other item goes into both the reader's list and the picker values.
                    if(preSet.WifiProfileKey!=IReader.WifiProfileID)
                    {
                        IReader.WifiProfiles.Add(preSet);
                        WifiProfileValues.Add(new PickerValue(preSet.WifiProfileKey, preSet.WifiProfileName));
                    }
                }
            }
        }

        public void RefreshWifiSection()
        {
            if (IReader.IsSupportWifi())
            {
                
                // The IsEnableWifi setter acts only on a change, so reapplying the same value does
                // nothing.
                IsEnableWifi = IReader.EnableWifiConfig;
            }
        }

        /// <summary>
        /// Loads the reader's client PKCS#12 bytes with the stored passphrase, using null when the
        /// passphrase is empty, and treats the file as valid when at least one alias has a
        /// certificate chain. The outcome is reported by a toast on the main thread. A load error
        /// whose message contains "wrong version for object" is reported as a certificate that does
        /// not fit this hub, and any other error as a bad passphrase. Failures of the outer block,
        /// such as missing file bytes, are only logged and give false.
        /// </summary>
        private async Task<bool> validClientP12File()
        {
            var validP12Cert = false;
            var pkcs12Store = new Pkcs12Store();
            try
            {
                var isPasswordCorrect = false;
                var memoryStream = new MemoryStream(IReader.WifiClientP12File);
                char[] p12Password = string.IsNullOrEmpty(IReader.WifiClientP12Password)
                    ? null
                    : IReader.WifiClientP12Password.ToCharArray();
                try
                {
                    pkcs12Store.Load(memoryStream, p12Password);
                    await hLoader.raiseHide();
                    // The alias scan runs on a worker thread; it only sets isPasswordCorrect to
                    // true, so no alias with a chain leaves it false.
                    await Task.Run(() =>
                    {
                        foreach (var _ in pkcs12Store.Aliases.Cast<string>().Where(alias =>
                            pkcs12Store.GetCertificateChain(alias) != null))
                            isPasswordCorrect = true;
                    });

                    validP12Cert = isPasswordCorrect;
                    if (!validP12Cert)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Toast.Error(Constants.NoICON, TAG,
                                TR.TranslationData.INVALID_WIFI_P12_PASSPHRASE + ".", true, true, 2);
                        });
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Toast.Error(Constants.NoICON, TAG,
                                TR.TranslationData.WIFI_P12_PASSPHRASE_ACCEPTED + ".", true, true, 1);
                        });
                    }
                }
                catch (Exception e)
                {
                    Log.Exception(TAG, "Wifi P12 passphrase error", e);
                    if (e.Message.Contains("wrong version for object"))
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Toast.Error(Constants.NoICON, TAG,
                                TR.TranslationData.INVALID_CLIENT_CERTIFICATE_FOR_THIS_HUB, true, true, 2);
                        });
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Toast.Error(Constants.NoICON, TAG,
                                TR.TranslationData.INVALID_WIFI_P12_PASSPHRASE + ".", true, true, 2);
                        });
                    }
                }
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "validClientP12File exception", e);
            }

            return validP12Cert;
        }

        /// <summary>
        /// Returns true without checks when the reader has no Wi-Fi or the manual config is hidden.
        /// Otherwise WifiSSIDValues must already be loaded, because its first and last elements are
        /// read. The SSID is invalid when the reader's name is empty and the selection is the first
        /// entry or the trailing "new network" entry. Personal mode needs a name and, while
        /// isWifiNameChanged is set, a password. Enterprise mode on a new reader needs a root
        /// certificate when TLS mutual authentication is on.
        /// </summary>
        public async Task<bool> ValidData()
        {
            if (!IReader.IsSupportWifi() || !IsShowWifiConfig) return true;
            var isValid = true;
            var invalidWifiSSID = string.IsNullOrEmpty(IReader.WifiName) && (WifiSSIDSelected == WifiSSIDValues[WifiSSIDValues.Count - 1] || WifiSSIDSelected == WifiSSIDValues[0]);
            var invalidWifiPersonal = IReader.WifiType == 0 && (string.IsNullOrEmpty(IReader.WifiName) ||
                                                                (string.IsNullOrEmpty(IReader.WifiPassword) && isWifiNameChanged));
            var invalidTlsCert = IReader.WifiType == 1 && IReader.IsNewReader() && ((IReader.WifiRootCert == null || IReader.WifiRootCert.Length == 0) && IsTlsMutualAuthentication);
            if (invalidWifiSSID || invalidWifiPersonal ||
                invalidTlsCert)
            {
                await Toast.Error(225, TR.TranslationData.ERROR,
                    TR.TranslationData.SENSOR_WIFI_CONFIG_INVALID, true, true, 2);
                isValid = false;
            }
            // The change flag is copied even when validation failed. The P12 check then runs only
            // for valid enterprise configs on new or changed readers with a non-automatic mode,
            // and its result decides the return value.
            IReader.HasWifiConfigChanged = hasWifiConfigChanged;
            //note: checking for selected Wifi and after that EnterpriseMode
            if (isValid && IReader.WifiType == 1 && (IReader.IsNewReader() || hasWifiConfigChanged))
                if (!IsWifiEnterpriseAutomatic)
                    isValid = await validClientP12File();

            return isValid;
        }

        /// <summary>
        /// EndClicked runs in finally, so the browse button is released whether the pick succeeds,
        /// is rejected or throws.
        /// </summary>
        public ICommand BrowseRootCertFileCommand => new Command(async () =>
        {
            try
            {
                await browseRootCertFile();
            }
            catch(Exception ex)
            {
                Log.Exception(TAG, "Browse rootCert error :", ex);
            }
            finally
            {
                btnRootCert.EndClicked();
            }
            
        });
        
        public ICommand BrowseClientP12FileCommand => new Command(async () =>
        {
            try
            {
                await browseClientP12File();
            }
            catch (Exception ex)
            {
                Log.Exception(TAG,"Browse ClientP12 error :", ex);
                
            }
            finally
            {
                btnP12.EndClicked();
            }
            
        });

        private async Task browseRootCertFile()
        {
            // Marks the config as changed before the picker opens, so even a cancelled pick sets
            // the flag.
            hasWifiConfigChanged = true;
            var fileData = await FilePicker.PickAsync(null);
            if (fileData != null)
            {
                var isValidExtensions = certExtList.Any(e => fileData.FileName.ToLower().Contains(e));
                if (!isValidExtensions)
                {
                    await Toast.Error(Constants.NoICON, TAG,
                        TR.TranslationData.WIFI_CERT_INVALID_FORMAT + "! " +
                        TR.TranslationData.REQUIRED_FORMAT + ": " + string.Join(", ", certExtList) + ".", true, true,
                        2);
                    return;
                }

                var newStream = await fileData.OpenReadAsync();
                using var memoryStream = new MemoryStream();
                await newStream.CopyToAsync(memoryStream);
                var dataArray = memoryStream.ToArray();
                // Integer division in KiB: 5119 bytes gives 4 and is accepted, while 5120 bytes
                // gives 5 and is rejected, so files of up to 5119 bytes pass.
                if (dataArray.Length / 1024 > 4)
                {
                    await Toast.Error(Constants.NoICON, TAG,
                        TR.TranslationData.WIFI_CERT_TOO_LARGE + "! " +
                        TR.TranslationData.WIFI_CERT_LARGE_FILE_WARNING + ".", true, true, 2);
                    return;
                }

                // The title and the reader's certificate bytes are updated only after both the
                // extension check and the size check pass.
                RootCertTitle = fileData.FileName;
                IReader.WifiRootCert = dataArray;
                Log.Debug(TAG,
                    "rootCert file name : " + RootCertTitle + " | byte :" + dataArray.Length + " | size:" +
                    dataArray.Length / 1024 + "Kb");
            }
        }
        private async Task browseClientP12File()
        {
            // Only the picked file and its name are recorded here, and the file's bytes are not
            // read at this point.
            hasWifiConfigChanged = true;
            p12FileResult = await FilePicker.PickAsync();
            if (p12FileResult != null)
            {
                IsSelectedP12Cert = true;
                P12CertTitle = p12FileResult.FileName;
                p12DataArray = null;
            }
        }
        /// <summary>
        /// The command parameter must be a bool, because onWifiToggled casts it directly.
        /// </summary>
        public ICommand OnWifiToggledCommand => new Command((v) =>
        {
            onWifiToggled(v);
        });

        void onWifiToggled(object val)
        {
            // Switching on starts a profile refresh in the background without awaiting it;
            // switching off does nothing here.
            if ((bool) val) _ = Task.Run(async () => { await RefreshProfileIDs(); });
        }

        public ICommand WifiSSIDChangedCommand => new Command(() =>
        {
            // Clears the reader's name when no scanned SSID is selected, so the name has to be
            // entered again by hand.
            if (!IsSelectedSSID)
                IReader.WifiName = string.Empty;
        });

        public ICommand WifiSSIDTappedCommand => new Command(async () =>
        {
            try
            {
                // Rescans only when the list holds two entries or fewer. A null list compares as
                // false, so no scan runs. The picker waits on PickerTappedTask, which gets true
                // after the scan and false after an error.
                if (WifiSSIDValues?.Count <= 2)
                {
                    wifiSSIDPicker.PickerTappedTask = new TaskCompletionSource<bool>();
                    await RefreshWifiSSID();
                    wifiSSIDPicker.PickerTappedTask?.TrySetResult(true);
                }
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "Wifi SSID Picker Tapped Exception", e);
                wifiSSIDPicker.PickerTappedTask?.TrySetResult(false);
            }
        });

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Both SetValue and SetProperty raise changes through here, and a change to IReader
            // reloads the section's data.
            if (propertyName == nameof(IReader))
            {
                refreshData();
            }
        }

        private void setWifiPassPlaceholder(bool isChanged)
        {
            WifiPassPlaceHolder = "";
        }

        private void updateWifiConfig(bool isEnable)
        {
           // The SSID list is reloaded only when the config becomes visible, while the type flags
           // and the derived visibility are refreshed in both cases.
           if(isEnable)
            refreshSSIDValues();
            
            updateWifiType();
            OnPropertyChanged(nameof(IsShowAntennaConfig));
            OnPropertyChanged(nameof(IsShowWifiName));
        }

        /// <summary>
        /// When Wi-Fi is disabled, every stored Wi-Fi field on the reader is reset to open security
        /// with empty credentials. The type selection is then cleared directly, bypassing
        /// SetProperty, so the picker drops its old value.
        /// </summary>
        private void updateWifiType()
        {
            if (!IReader.EnableWifiConfig)
            {
                IReader.WifiName = string.Empty;
                IReader.WifiPassword = string.Empty;
                IReader.WifiVersion = string.Empty;
                IReader.WifiRootCert = null;
                IReader.WifiClientP12Password = string.Empty;
                IReader.WifiClientP12Alias = string.Empty;
                IReader.WifiType = (int)WifiSecurityType.Open;
                IReader.UseWifiExternalAntenna = false;
                wifiTypeSelected = null;
                OnPropertyChanged(nameof(WifiTypeSelected));
                // Going through the setter also sets ConfigWifiPassword to false when a password
                // was stored before.
                WifiPass = string.Empty;
                
            }
            // Both flags also need the manual config to be visible, so they are false while a
            // profile supplies the config; for example, WifiType 1 with the config shown sets
            // IsEnterprise and recomputes the automatic-mode flag.
            IsPersonal = IReader.WifiType == 0 && IsShowWifiConfig;
            IsEnterprise = IReader.WifiType == 1 && IsShowWifiConfig;
            // Loads the reader's own values into these fields; their setters write back to the
            // reader only on a change.
            IsAllowSelfUpdate = IReader.AllowSelfUpdate;
            IsUseWifiExternalAntenna = IReader.UseWifiExternalAntenna;
            
        }

        /// <summary>
        /// Set from the IReader setter to the reader's Wi-Fi name, or null when the reader is null.
        /// </summary>
        private string iCurrentWifiName = string.Empty;
        
        /// <summary>
        /// Picks an icon by signal strength, using strict thresholds of -50, -60 and -70, and by
        /// whether the network is open. Band -1 selects the "wifi_mix_" icons, and unknown bands
        /// select the "_no_band" icons. For example, a secured 5 GHz network at -55 gets
        /// "wifi_5g_good_signal_with_lock.png", and -50 exactly is not above -50, so it also falls
        /// in the "good" tier.
        /// </summary>
        private string getWifiIcon(int rssi, WifiAuthenMode mode, int band)
        {
            switch (band)
            {
                case (int) WifiBand.S5Gband:
                {
                    var iconStr = rssi > -50
                        ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_5g_excellent_signal.png" : "wifi_5g_excellent_signal_with_lock.png"
                        : rssi > -60
                            ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_5g_good_signal.png" : "wifi_5g_good_signal_with_lock.png"
                            : rssi > -70
                                ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_5g_fair_signal.png" : "wifi_5g_fair_signal_with_lock.png"
                                : mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_5g_weak_signal.png" : "wifi_5g_weak_signal_with_lock.png";
                    return iconStr;
                }

                case (int) WifiBand.S24Gband:
                {
                    var iconStr = rssi > -50
                        ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_excellent_signal.png" : "wifi_excellent_signal_with_lock.png"
                        : rssi > -60
                            ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_good_signal.png" : "wifi_good_signal_with_lock.png"
                            : rssi > -70
                                ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_fair_signal.png" : "wifi_fair_signal_with_lock.png"
                                : mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_weak_signal.png" : "wifi_weak_signal_with_lock.png";
                    return iconStr;
                }

                case -1:
                {
                    var iconStr = rssi > -50
                        ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_mix_excellent_signal.png" : "wifi_mix_excellent_signal_with_lock.png"
                        : rssi > -60
                            ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_mix_good_signal.png" : "wifi_mix_good_signal_with_lock.png"
                            : rssi > -70
                                ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_mix_fair_signal.png" : "wifi_mix_fair_signal_with_lock.png"
                                : mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_mix_weak_signal.png" : "wifi_mix_weak_signal_with_lock.png";
                    return iconStr;
                }

                default:
                {
                    var iconStr = rssi > -50
                        ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_excellent_signal_no_band.png" : "wifi_excellent_signal_with_lock_no_band.png"
                        : rssi > -60
                            ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_good_signal_no_band.png" : "wifi_good_signal_with_lock_no_band.png"
                            : rssi > -70
                                ? mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_fair_signal_no_band.png" : "wifi_fair_signal_with_lock_no_band.png"
                                : mode == WifiAuthenMode.WifiAuthModeOpen ? "wifi_weak_signal_no_band.png" : "wifi_weak_signal_with_lock_no_band.png";
                    return iconStr;
                }
            }
        }

        
    }

}
