/*
 * Wraps one building-access credential as a bindable card model. SetData copies settings from the
 * credential, resolves the front and back image paths, computes the expiry and effect overlays,
 * and subscribes to reader-manager and Bluetooth events. Each property setter stores its value and
 * calls FireChange, which raises PropertyChanged directly and the string-keyed OnPropertyChanged
 * through the session's runner, so views can listen by name. Reader events are matched by
 * credential ID and drive Connected, Connecting and the LED colors. OpenDoor checks Bluetooth
 * before asking DoorAccessService to authenticate. Card size starts from screen-based defaults and
 * is replaced by the front image's expected size once its full path is known.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using AccessUtilities;
using Platform;
using com.cyrodor.Access;
using com.cyrodor.Access.Helper;
using System.Linq;
using System.ComponentModel;
using com.cyrodor.Access.Models;
using System.Diagnostics;
using com.cyrodor.Access.Utils;
using Xamarin.Forms;
using Cyteno.Core.Services;
using Cyteno.Core.Extensions;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using BluetoothState = Plugin.BLE.Abstractions.BluetoothState;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.Heper.Models
{
    public partial class CardData : INotifyPropertyChanged
    {
        /// <summary>
        /// Margin in layout units subtracted twice (once per side) from the tablet card sizes in
        /// GetDefaultCardWidth and GetDefaultCardHeight.
        /// </summary>
        public const double CARD_LIST_PADDING = 20;
        /// <summary>
        /// Height-to-width factor for phone cards: GetDefaultCardHeight multiplies the default
        /// width by it, so a 360-wide card is 565.2 high before the bottom-bar adjustment.
        /// </summary>
        public const float IMG_CARD_RATIO = 1.57f;
        /// <summary>
        /// Number of hours before expiry at which checkExpired starts showing the expiring warning,
        /// applied through TimeSpan.FromHours.
        /// </summary>
        private const int START_SHOW_EXPIRING = 12;

        /// <summary>
        /// Names passed to FireChange; each string matches the public property it announces, so
        /// PropertyChanged listeners and OnPropertyChanged subscribers see the property's real
        /// name.
        /// </summary>
        public const string AutoAuthenticateProperty = "AutoAuthenticate";
        public const string AuthenticateChangedEnabledProperty = "AuthenticateChangedEnabled";
        public const string BackImageProperty = "BackImageUrl";
        public const string BackImageDownloadedProperty = "BackImageDownloaded";
        public const string ConnectedProperty = "Connected";
        public const string ConnectingProperty = "Connecting";
        public const string FrontImageProperty = "FrontImageUrl";
        public const string FrontImageUrlFullProperty = "FrontImageUrlFull";
        public const string CardWidthProperty = "CardWidth";
        public const string CardHeightProperty = "CardHeight";
        public const string OverlayTextProperty = "OverlayText";
        public const string OverlayDesTextProperty = "OverlayDesText";
        public const string ActivityTextProperty = "ActivityText";
        public const string FrontImageBoundsProperty = "FrontImageBounds";
        public const string FrontImageDownloadedProperty = "FrontImageDownloaded";
        public const string IsSyncFrontImageFailedProperty = "IsSyncFrontImageFailed";
        public const string HasShadowProperty = "HasShadow";
        public const string IsDefaultProperty = "IsDefault";
        public const string IsExpiredProperty = "IsExpired";
        public const string LedProperty = "Led";
        public const string LedBorderProperty = "LedBorder";
        public const string LeashingProperty = "Leashing";
        public const string ReaderNameProperty = "ReaderName";
        public const string ShownFullFrameProperty = "IsShownFullFrame";
        public const string CredentialSettingProperty = "WalletCredentialSetting";

        /// <summary>
        /// Color assigned to Led by updateLEDColor when the card is connected or a matching reader
        /// is in range.
        /// </summary>
        public static readonly Color GreenLed = Color.FromHex("#00FF00");
        /// <summary>
        /// Subtracted from the phone card height: 50 on Android shortens the card, while -40
        /// elsewhere lengthens it by 40.
        /// </summary>
        private static readonly int BottomBarHeight = Device.RuntimePlatform == Device.Android ? 50 : -40;

        /// <summary>
        /// Log tag for the Debug messages written by showExpiringMessage.
        /// </summary>
        private static readonly string Tag = typeof(CardData).FullName;

        /// <summary>
        /// Backing fields for the notifying properties below; iBleState is a cache of the adapter
        /// state, refreshed in SetData, bleStateChanged and ClearEvents.
        /// </summary>
        private bool iAutoAuthenticate;
        private bool iAuthenticateChangedEnable;
        private bool iBackImageDownloaded;
        private BluetoothState iBleState;
        private bool iConnected;
        private bool iConnecting;
        private BuildingAccess iCredential;
        private bool iIsDefault;
        private bool iFrontImageDownloaded;
        private bool iHasShadow;
        private bool iIsExpired;
        private bool iIsSelfEncrollment;
        private bool iLeashing;
        private DateTime? iLastUpdate;
        private bool iShownFullFrame;
        private WalletCredentialSetting _iWalletCredentialSetting;

        public double Position { get; set; }

        /// <summary>
        /// Starts as a no-op lambda, so FireChange can invoke it without a null check;
        /// ResetSubscriptions restores this empty handler.
        /// </summary>
        public event EventHandler<string> OnPropertyChanged = (s, e) => { };

        /// <summary>
        /// Takes 90% of the shorter screen side so the card fits in either orientation; tablets
        /// lose the padding on both sides as well. Example: a 400-wide phone gives 360, and an
        /// 800-wide tablet gives 720 - 40 = 680.
        /// </summary>
        public static double GetDefaultCardWidth()
        {
            var min = Math.Min(Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Width, Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Height);
            if (Device.Idiom == TargetIdiom.Tablet)
                return (min * 0.9) - 2 * CardData.CARD_LIST_PADDING;

            return (min * 0.9);
        }

        /// <summary>
        /// Tablets use 80% of the screen height minus both paddings. Phones derive the height from
        /// the default width: 360 * 1.57 = 565.2, minus BottomBarHeight, giving 515.2 on Android
        /// and 605.2 elsewhere.
        /// </summary>
        public static double GetDefaultCardHeight()
        {
            if (Device.Idiom == TargetIdiom.Tablet)
                return Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Height * 0.8 - 2 * CardData.CARD_LIST_PADDING;

            return GetDefaultCardWidth() * IMG_CARD_RATIO - BottomBarHeight;
        }

        public bool AuthenticateChangedEnabled
        {
            get
            {
                return iAuthenticateChangedEnable;
            }
            private set
            {
                iAuthenticateChangedEnable = value;
                FireChange(AuthenticateChangedEnabledProperty);
            }
        }

        bool isSyncFrontImageFailed;

        /// <summary>
        /// Read-only from outside; SetData and UpdateAuthenticate set it. Besides storing the flag,
        /// the setter writes the matching status into Credential.Custom when that object exists.
        /// </summary>
        public bool AutoAuthenticate
        {
            get
            {
                return iAutoAuthenticate;
            }
            // Turning the setting on stores On, and turning it off stores Off.
            private set
            {
                this.iAutoAuthenticate = value;

                // Credential.Custom may be null, in which case only the local flag changes.
                if (this.Credential.Custom != null)
                {
                    this.Credential.Custom.AutoStatus = value ?
                                                            AutoAuthenticateStatus.On :
                                                            AutoAuthenticateStatus.Off;
                }
                this.FireChange(CardData.AutoAuthenticateProperty);
            }
        }

        public WalletCredentialSetting WalletCredentialSetting
        {
            get
            {
                return _iWalletCredentialSetting;
            }

            set
            {
                _iWalletCredentialSetting = value;
                FireChange(CardData.CredentialSettingProperty);
            }
        }

        public bool BackImageDownloaded
        {
            get
            {
                return iBackImageDownloaded;
            }
            private set
            {
                iBackImageDownloaded = value;
                FireChange(BackImageDownloadedProperty);
            }
        }

        /// <summary>
        /// Starts empty rather than null, so the Equals check in the setter normally runs on a real
        /// string.
        /// </summary>
        private string iBackImageUrl = string.Empty;
        public string BackImageUrl
        {
            get
            {
                return iBackImageUrl;
            }
            private set
            {
                // Only a changed URL is stored and announced; a null current value is always
                // replaced, which avoids calling Equals on null.
                if (iBackImageUrl == null || iBackImageUrl.Equals(value) == false)
                {
                    iBackImageUrl = value;
                    FireChange(BackImageProperty);
                }
            }
        }

        /// <summary>
        /// Setting this also drives the card's shadow, the reader name and the LED border. On
        /// connect, the reader name comes from the reader manager by credential ID and the border
        /// turns red; on disconnect, both are cleared.
        /// </summary>
        public bool Connected
        {
            get
            {
                return iConnected;
            }
            set
            {
                iConnected = value;
                FireChange(ConnectedProperty);
                // The shadow follows the connection state, so a connected card is drawn raised.
                HasShadow = iConnected;

                if (Connected)
                {
                    ReaderName = ManagerRegistry.Readers.GetConnectedReader(Credential.ID);

                    LedBorder = Color.Red;
                }
                else
                {
                    ReaderName = string.Empty;

                    LedBorder = Color.Transparent;
                }
            }
        }

        public bool Connecting
        {
            get
            {
                return iConnecting;
            }
            set
            {
                iConnecting = value;
                FireChange(ConnectingProperty);
            }
        }

        /// <summary>
        /// The credential this card shows; set only through SetData, and most members read it
        /// without a null check.
        /// </summary>
        public BuildingAccess Credential
        {
            get
            {
                return iCredential;
            }
            private set
            {
                iCredential = value;
            }
        }

        public bool IsSyncFrontImageFailed
        {
            get
            {
                return isSyncFrontImageFailed;
            }
            set
            {
                isSyncFrontImageFailed = value;
                FireChange(IsSyncFrontImageFailedProperty);
            }
        }
        /// <summary>
        /// Setting this recomputes the full image path. IsSyncFrontImageFailed becomes true only
        /// when the image counts as downloaded and GetImageFullPath still fell back to its default
        /// image.
        /// </summary>
        public bool FrontImageDownloaded
        {
            get
            {
                return iFrontImageDownloaded;
            }
            set
            {
                iFrontImageDownloaded = value;
                bool isDefaultImage = false;
                FrontImageUrlFull = UtilsHelper.GetImageFullPath(this, out isDefaultImage);
                IsSyncFrontImageFailed = iFrontImageDownloaded && isDefaultImage;

                FireChange(FrontImageDownloadedProperty);
            }
        }


        /// <summary>
        /// Starts from GetDefaultCardWidth and is overwritten by FrontImageUrlFull when the image's
        /// expected size is known; an unchanged value raises no event.
        /// </summary>
        public double CardWidth
        {
            get
            {
                return cardWidth;
            }
            set
            {
                if (cardWidth != value)
                {
                    cardWidth = value;
                    FireChange(CardWidthProperty);
                }
            }
        }

        public double CardHeight
        {
            get
            {
                return cardHeight;
            }
            set
            {
                if (cardHeight != value)
                {
                    cardHeight = value;
                    FireChange(CardHeightProperty);
                }
            }
        }

        public string OverlayText
        {
            get
            {
                return overlayText;
            }
            set
            {
                overlayText = value;
                FireChange(OverlayTextProperty);
            }
        }

        public string OverlayDesText
        {
            get
            {
                return overlayDesText;
            }
            set
            {
                overlayDesText = value;
                FireChange(OverlayDesTextProperty);
            }
        }

        public string ActivityText
        {
            get
            {
                return activityText;
            }
            set
            {
                activityText = value;
                FireChange(ActivityTextProperty);
            }
        }

        /// <summary>
        /// Drawing rectangle for the front image, kept at the origin and sized to CardWidth by
        /// CardHeight whenever FrontImageUrlFull resizes the card.
        /// </summary>
        public Rectangle FrontImageBounds
        {
            get
            {
                return frontImageBounds;
            }
            set
            {
                frontImageBounds = value;
                FireChange(FrontImageBoundsProperty);
            }
        }

        private string frontImageUrlFull = string.Empty;
        public string FrontImageUrlFull
        {
            get
            {
                return frontImageUrlFull;
            }
            // For a non-empty path, asks for the expected image size at the default card width,
            // with -1 leaving the height to be derived. Only a result with both sides positive
            // replaces the card size and bounds; otherwise the previous size stays. The change is
            // announced even when the path is empty.
            set
            {
                frontImageUrlFull = value;
                if (string.IsNullOrEmpty(frontImageUrlFull) == false)
                {
                    Size expectSize = UtilsHelper.GetExpectImageSize(frontImageUrlFull,
                                                                     CardData.GetDefaultCardWidth(),
                                                                     -1);

                    if (expectSize.Height > 0 && expectSize.Width > 0)
                    {
                        CardWidth = expectSize.Width;
                        CardHeight = expectSize.Height;

                        FrontImageBounds = new Rectangle(0, 0, CardWidth, CardHeight);
                    }
                }
                FireChange(FrontImageUrlFullProperty);
            }
        }

        private string iFrontImageUrl = string.Empty;
        /// <summary>
        /// Raw front-image URL from the credential; the resolved local path lives in
        /// FrontImageUrlFull.
        /// </summary>
        public string FrontImageUrl
        {
            get
            {
                return iFrontImageUrl;
            }
            private set
            {
                // A changed URL immediately recomputes FrontImageUrlFull. The default-image flag
                // is discarded here, because FrontImageDownloaded evaluates it when the download
                // state is set.
                if (iFrontImageUrl == null || iFrontImageUrl.Equals(value) == false)
                {
                    iFrontImageUrl = value;
                    var isDefaultImage = false;
                    FrontImageUrlFull = UtilsHelper.GetImageFullPath(this, out isDefaultImage);
                    FireChange(FrontImageProperty);
                }
            }
        }
        public bool HasShadow
        {
            get
            {
                return iHasShadow;
            }
            set
            {
                iHasShadow = value;
                FireChange(HasShadowProperty);

            }
        }

        public long ID
        {
            get;
            private set;
        }

        /// <summary>
        /// Besides the local flag, writes the value into the credential and starts a cache update
        /// without awaiting it, so SetData also triggers a save when it copies
        /// Credential.IsDefault.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return iIsDefault;
            }
            set
            {
                iIsDefault = value;
                if (this.Credential != null)
                {
                    this.Credential.IsDefault = value;
                    ManagerRegistry.BuildingAccesses.SetAndCleanCredentialCaching(this.Credential).Forget();
                }

                this.FireChange(CardData.IsDefaultProperty);
            }
        }

        /// <summary>
        /// Changing expiry state rebuilds the overlay texts before announcing IsExpired.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                return iIsExpired;
            }
            set
            {
                iIsExpired = value;
                updateOverlay();
                FireChange(IsExpiredProperty);
            }
        }

        /// <summary>
        /// Starts true, so no "not in effect" overlay appears until checkIsInEffect says otherwise.
        /// The setter raises no change of its own; views see it only through the overlay text
        /// properties that updateOverlay sets.
        /// </summary>
        private bool iIsEffect = true;
        public bool IsEffect
        {
            get
            {
                return iIsEffect;
            }
            set
            {
                iIsEffect = value;
                updateOverlay();

            }
        }

        public bool IsShownFullFrame
        {
            get
            {
                return iShownFullFrame;
            }
            set
            {
                iShownFullFrame = value;
                FireChange(ShownFullFrameProperty);
            }
        }
        public bool Leashing
        {
            get
            {
                return iLeashing;
            }
            set
            {
                iLeashing = value;
                FireChange(LeashingProperty);
            }
        }

        private Color iLed = Color.Transparent;
        public Color Led
        {
            get
            {
                return iLed;
            }
            set
            {
                iLed = value;
                FireChange(LedProperty);
            }
        }

        /// <summary>
        /// Red while connected and transparent otherwise; only the Connected setter changes it.
        /// </summary>
        private Color iLedBorder = Color.Transparent;
        public Color LedBorder
        {
            get
            {
                return iLedBorder;
            }
            private set
            {
                iLedBorder = value;
                FireChange(LedBorderProperty);

            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private string iReaderName = string.Empty;
        public string ReaderName
        {
            get
            {
                return iReaderName;
            }
            private set
            {
                // Like BackImageUrl, only a different name is stored and announced.
                if (iReaderName == null || iReaderName.Equals(value) == false)
                {
                    iReaderName = value;
                    FireChange(ReaderNameProperty);
                }
            }
        }

        public bool Synced { get; set; }
        public long LastActionTime { get; set; }

        /// <summary>
        /// Credential IDs whose expiring warning this instance has already shown, mapped to the
        /// expiry that triggered it; it lives only as long as this object.
        /// </summary>
        private IDictionary<long, DateTime> iExpiringCredential = new Dictionary<long, DateTime>();
        /// <summary>
        /// Instance field initializers run before any constructor body, so every card starts at the
        /// screen-based default size before SetData runs.
        /// </summary>
        private double cardWidth = GetDefaultCardWidth();
        private double cardHeight = GetDefaultCardHeight();
        private string overlayText = string.Empty;
        private string overlayDesText = string.Empty;
        private string activityText = string.Empty;
        private Rectangle frontImageBounds = new Rectangle(0, 0, GetDefaultCardWidth(), GetDefaultCardHeight());
        public bool IsLowEndDevice
        {
            get
            {
                return Cyteno.Core.Services.Device.Info.IsLowEndDevice;
            }
        }
        /// <summary>
        /// Leaves Credential null and ID 0; SyncData then does nothing, and most handlers expect a
        /// credential.
        /// </summary>
        public CardData()
        {
        }

        public CardData(BuildingAccess ba)
        {
            SetData(ba);
        }

        /// <summary>
        /// Order matters: Credential must be set first, because the image, LED, expiry, default and
        /// connection steps below all read it. A null credential leaves every other field untouched
        /// and subscribes to nothing.
        /// </summary>
        private void SetData(BuildingAccess ba)
        {
            Credential = ba;

            if (Credential != null)
            {

                ID = Credential.ID;

                var custom = Credential.Custom;
                WalletCredentialSetting = Credential.WalletCredentialSetting;
                // custom is dereferenced without a null check here, unlike in the AutoAuthenticate
                // setter.
                AutoAuthenticate = custom.AutoStatus == AutoAuthenticateStatus.On;
                AuthenticateChangedEnabled = custom.EnabledChangeStatus;

                UpdateBackImage();
                UpdateFrontImage();

                // Recomputes the LED from the cached Bluetooth state and the Connected flag, using
                // a new SensorChangeInfo rather than a reader update from the manager.
                updateLEDColor(new SensorChangeInfo());

                checkExpired();
                checkIsInEffect();
                IsDefault = Credential.IsDefault;
                // Takes the initial connection from the reader manager; later changes arrive
                // through readerConnected and readerDisonnected.
                Connected = ManagerRegistry.Readers.HasPKIConnected(ba.ID);

                ManagerRegistry.Readers.ReaderConnected += readerConnected;
                ManagerRegistry.Readers.ReaderDisconnected += readerDisonnected;
                ManagerRegistry.Readers.OnStartOpenDoor += startOpenDoor;
                ManagerRegistry.Readers.OnStopOpenDoor += stopOpenDoor;

                // The adapter state is cached so updateLEDColor and CheckBluetooth can read it
                // without querying the adapter.
                IBluetoothLE ble = CrossBluetoothLE.Current;
                iBleState = ble.State;
                ble.StateChanged += bleStateChanged;
            }
        }

        /// <summary>
        /// Reloads the credential by ID and reapplies it through SetData; a missing record leaves
        /// the current data in place.
        /// </summary>
        public async Task SyncData()
        {
            if (ID > 0)
            {
                var ba = await ManagerRegistry.BuildingAccesses.GetAsync(ID);
                if (ba != null)
                    SetData(ba);
            }
        }

        public void UpdateFrontImage()
        {
            updateImage(Credential, true);
        }

        public void UpdateBackImage()
        {
            updateImage(Credential, false);
        }

        /// <summary>
        /// Updates the cached Bluetooth state and recomputes the LED, which turns gray as soon as
        /// the adapter is not On.
        /// </summary>
        private void bleStateChanged(object sender, Plugin.BLE.Abstractions.EventArgs.BluetoothStateChangedArgs e)
        {
            iBleState = e.NewState;
            updateLEDColor(new SensorChangeInfo());
        }

        /// <summary>
        /// Detaches this card from the reader manager and the Bluetooth adapter so those singletons
        /// stop calling into it; it also refreshes the cached Bluetooth state.
        /// </summary>
        public void ClearEvents()
        {
            ManagerRegistry.Readers.ReaderConnected -= readerConnected;
            ManagerRegistry.Readers.ReaderDisconnected -= readerDisonnected;
            ManagerRegistry.Readers.OnStartOpenDoor -= startOpenDoor;
            ManagerRegistry.Readers.OnStopOpenDoor -= stopOpenDoor;
            ManagerRegistry.Readers.ReadersChanged -= updateLEDColor;

            IBluetoothLE ble = CrossBluetoothLE.Current;
            iBleState = ble.State;
            ble.StateChanged -= bleStateChanged;
        }

        // Fire change outer class using this variable to reference class
        public void FireChange(string propertyName)
        {
            // Raises the standard PropertyChanged on the caller's thread, then queues the named
            // OnPropertyChanged callback through the session's RunnerHelper.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(() => {
                OnPropertyChanged(this, propertyName);
            });
        }

        // Handle events
        private void readerConnected(object s, BuildingAccess ba)
        {
            // Events are shared by all cards, so only the one for this credential reacts. A
            // connect also ends any connecting state.
            if (ba.ID == Credential.ID)
            {
                Connected = true;
                Connecting = false;
            }
        }

        private void readerDisonnected(object s, BuildingAccess ba)
        {
            if (ba.ID == Credential.ID)
            {
                Connected = false;
            }
        }

        /// <summary>
        /// Drops every OnPropertyChanged subscriber by replacing the handler with an empty one;
        /// PropertyChanged subscribers are unaffected.
        /// </summary>
        public void ResetSubscriptions()
        {
            OnPropertyChanged = (s, e) => { };
        }

        /// <summary>
        /// Shows the connecting state only for this credential, and only when the reader's response
        /// UI type for this BLE ID includes DisplayRfid.
        /// </summary>
        private void startOpenDoor(Reader rd, string bleGui, BuildingAccess ba)
        {
            if (ba.ID == Credential.ID)
                if (UtilsHelper.CheckResponseMode(rd.GetResponseUiType(bleGui), ResponseUIType.DisplayRfid))
                {
                    Connecting = true;
                }
        }

        private void stopOpenDoor(Reader rd, string bleGui, BuildingAccess ba)
        {
            // Runs in the background and waits 2000 ms before clearing Connecting, so the
            // connecting state stays visible for two seconds after the door action stops.
            Task.Run(async () =>
            {
                if (ba.ID == Credential.ID)
                {
                    await Task.Delay(2000);
                    Connecting = false;
                }
            });
        }

        /// <summary>
        /// Sets the flag, writes the matching status into the credential's custom settings, and
        /// awaits the cache update; with no custom settings, nothing is saved.
        /// </summary>
        public async Task UpdateAuthenticate(bool isAuto)
        {
            AutoAuthenticate = isAuto;
            if (this.Credential.Custom != null)
            {
                this.Credential.Custom.AutoStatus = isAuto ?
                                                        AutoAuthenticateStatus.On :
                                                        AutoAuthenticateStatus.Off;
                await ManagerRegistry.BuildingAccesses.SetAndCleanCredentialCaching(this.Credential);
            }
        }

        // Update image url
        private void updateImage(BuildingAccess ba, bool isFront)
        {
            // An empty URL counts as downloaded, since there is nothing to fetch; otherwise a
            // cached media file for this user must exist and be valid.
            var url = isFront ? ba.CardURLDisplay : ba.CardBackSideUrl;

            var file = ManagerRegistry.MediaFiles.GetMediaFile(url, ba.UserID);
            var downloaded = url.IsNullOrEmpty() || (file != null && file.FileValid());
            if (isFront)
            {
                FrontImageUrl = url;
                FrontImageDownloaded = downloaded;
            }
            else
            {
                BackImageUrl = url;
                BackImageDownloaded = downloaded;
            }
            // A missing image is fetched in the background; the properties set just above keep
            // showing the undownloaded state until the fetch succeeds.
            if (!downloaded)
                Task.Run(async () =>
                {
                    var mediaFile = await ManagerRegistry.MediaFiles.downloadCredentialImages(ba, isFront);
                    if (mediaFile != null && mediaFile.FileValid())
                    {
                        // Both image names are announced whatever side was fetched, so views of
                        // either side refresh.
                        FireChange(FrontImageProperty);
                        FireChange(BackImageProperty);
                        // The refresh only marks the image as downloaded if this model still holds
                        // the same credential and its url for that side is still the one fetched.
                        if (ba.ID == Credential.ID)
                        {
                            if (isFront && url == ba.CardURLDisplay)
                                FrontImageDownloaded = true;
                            else if (!isFront && url == ba.CardBackSideUrl)
                                BackImageDownloaded = true;
                        }
                    }
                });
        }

        /// <summary>
        /// Prompts the user when the cached state is not On and reports whether Bluetooth is on;
        /// OpenDoor acts only on a true result.
        /// </summary>
        public async Task<bool> CheckBluetooth()
        {
            await CheckBluetooth(iBleState == BluetoothState.On);
            // The result is the cached Bluetooth state, the same value passed to the check above.
            return iBleState == BluetoothState.On;
        }

        /// <summary>
        /// Does nothing when status is true. On iOS it shows a translated Bluetooth warning, and a
        /// false result from ConfirmAsync opens the phone settings; other platforms ask the system
        /// to turn Bluetooth on.
        /// </summary>
        public async Task CheckBluetooth(bool status)
        {
            if (status == false)
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    if (await SessionState.GetInstance().GetPrimaryCredentials().ConfirmAsync(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BLUETOOTH_WARNING), string.Empty, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.OK), SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SETTINGS)) == false)
                    {
                        ApplicationService.GoPhoneSetting();
                    }
                }
                else
                    ApplicationService.RequestBluetooth();
            }
        }

        /// <summary>
        /// Waits 3000 ms, then builds and shows a translated warning toast through the session
        /// runner.
        /// </summary>
        private void showExpiringMessage(BuildingAccess ba)
        {
            Log.Debug(Tag, "BuildingAccess name = " + ba.CardSystem?.DisplayName);

            Task.Delay(3000).ContinueWith(t =>
            {
                SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(() =>
                {
                    var title = SessionState.GetInstance().GetConnectionState().Translate(Helper.TRANSLATOR_KEY.WARNING);
                    string message = string.Empty;
                    // Without a card system, the translated template is cleaned of quotes, the {0}
                    // placeholder and backslashes instead of being formatted.
                    if (ba.CardSystem == null)
                    {
                        Log.Debug(Tag, "CardSystem of BUildingAccess (key = " + ba.ID + ") is null");
                        message = SessionState.GetInstance().GetConnectionState().Translate(Helper.TRANSLATOR_KEY.BUILDING_ACCESS_HAS_EXPIRING).Replace("\"", string.Empty);
                        message = message.Replace("{0}", string.Empty);
                        message = message.Replace(@"\", string.Empty);
                    }
                    else
                    {
                        // A missing card format leaves the name empty, so the template is still
                        // formatted with an empty {0}.
                        string cardFormatName = string.Empty;
                        var cardFormat = ba.CardSystem.CardFormat;
                        if (cardFormat != null)
                            cardFormatName = cardFormat.Name;
                        message = string.Format(SessionState.GetInstance().GetConnectionState().Translate(Helper.TRANSLATOR_KEY.BUILDING_ACCESS_HAS_EXPIRING),
                                                                    cardFormatName);
                    }
                    SessionState.GetInstance().GetPrimaryCredentials().ToastWarning(title, message);
                });
            });
        }

        /// <summary>
        /// Defaults to true when the credential, its current access rule or the rule's PushToOpen
        /// flag is null, so only an explicit false blocks manual opening.
        /// </summary>
        private bool HasPushToOpen(BuildingAccess buildingAccess)
        {
            return buildingAccess?.CurrentAccessRule?.PushToOpen ?? true;
        }

        public async Task OpenDoor()
        {
            if (await CheckBluetooth())
            {
                await OpenDoorReceived();
            }
        }

        private async Task OpenDoorReceived()
        {
            // A credential whose access rule forbids push-to-open is not opened by hand.
            if (HasPushToOpen(Credential))
                await DoorAccessService.PushToAuthenticate(Credential);
        }

        /// <summary>
        /// Matching readers are those whose own card system equals the credential's or whose
        /// accessible list contains it. Example: a matching reader at Distance 1.5 with
        /// ActivationDistance 2 gives green, at 3 gives yellow, and no match gives gray unless
        /// connected.
        /// </summary>
        public void updateLEDColor(SensorChangeInfo info)
        {
            // Gray while Bluetooth is off or no reader of this credential's card system is in the
            // change; yellow when one is; green when connected or one is within its activation
            // distance.
            if (Credential == null || iBleState != BluetoothState.On)
            {
                Led = Color.Gray;
                return;
            }

            var readers = (info?.NewReaders ?? new List<Reader>()).Where(r => r.CardSystemID == Credential.CardSystemID
                                || (r.AccessibleCardSystemIDs != null && r.AccessibleCardSystemIDs.Contains(Credential.CardSystemID))).ToList();
            if (Connected || readers.Any(r => r.Distance <= r.ActivationDistance))
                Led = GreenLed;
            else if (readers.Count > 0)
                Led = Color.Yellow;
            else
                Led = Color.Gray;
        }

        /// <summary>
        /// Expired takes precedence over not-yet-in-effect; a card that is neither clears both
        /// texts.
        /// </summary>
        private void updateOverlay()
        {
            // An expired card shows the expired text; one not yet in effect shows when it starts.
            if (IsExpired)
            {
                OverlayText = SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.EXPIRED);
                OverlayDesText = string.Empty;
            }
            else if (!IsEffect)
            {
                OverlayText = SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.NOT_EFFECT);
                // The "until" text formats the credential's effect date in local time; without a
                // credential it is left empty.
                OverlayDesText = Credential == null ? string.Empty :
                                    string.Format(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.NOT_EFFECT_UNTIL), Credential.EffectDate.ToLocalTime());
            }
            else
            {
                OverlayText = string.Empty;
                OverlayDesText = string.Empty;
            }
        }

        /// <summary>
        /// Sets IsExpired, which also rebuilds the overlay, then decides on the expiring warning.
        /// </summary>
        private void checkExpired()
        {
            IsExpired = Credential.IsExpired();

            // The expiring warning is shown once per credential, when it expires within
            // START_SHOW_EXPIRING hours.
            if (!IsExpired && !Credential.IsNeverExpiry()
                && Credential.Expiry - DateTUtils.CurrentTimeStampDate() <= TimeSpan.FromHours(START_SHOW_EXPIRING)
                && !iExpiringCredential.ContainsKey(Credential.ID))
            {
                // Recording the ID before showing the message keeps a later SetData on this
                // instance from queueing a second warning.
                iExpiringCredential[Credential.ID] = Credential.Expiry;
                showExpiringMessage(Credential);
            }
        }

        /// <summary>
        /// Sets IsEffect from the credential, which rebuilds the overlay when the card is not yet
        /// in effect.
        /// </summary>
        private void checkIsInEffect()
        {
            IsEffect = Credential.IsInEffective();
        }
    }
}
