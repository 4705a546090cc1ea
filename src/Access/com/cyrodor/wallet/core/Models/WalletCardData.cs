/*
 * Holds the bindable view state of one wallet card that is built from a BuildingAccess credential:
 * image paths and sizes, overlay text, the LED colour, and the connection and DESFire flags.
 * SetData copies the credential's settings and resolves the front and back image files, starting a
 * background download when a file is missing. It then sets the LED and expiry state and subscribes
 * to reader and Bluetooth events, which later change Connected, Connecting and Led. Setting
 * ImgAbsPath measures the image, which resizes CardWidth, CardHeight and ImageBounds and
 * recomputes the overlay bounds. The readonly asBackSide flag decides whether the back or the
 * front image drives ImgAbsPath.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using com.cyrodor.wallet.sdk.lib.Models;
using Newtonsoft.Json;
using Rectangle = Xamarin.Forms.Rectangle;
using Color = Xamarin.Forms.Color;
using Cyteno.Core.Services;
using Cyteno.Core.Extensions;
using Thickness = Xamarin.Forms.Thickness;
using Xamarin.Forms;
using static Cyteno.Core.Services.Device;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.wallet.core.Models
{
    public partial class WalletCardData : INotifyPropertyChanged
    {
        /// <summary>
        /// Subtracted once per side from the tablet card width and height, so a tablet card loses
        /// 40 units in each dimension.
        /// </summary>
        public const double CARD_LIST_PADDING = 20f;
        /// <summary>
        /// Height-to-width factor for phone cards: a card 324 wide gets 324 * 1.57 = 508.68 before
        /// the bottom bar is subtracted.
        /// </summary>
        public const float IMG_CARD_RATIO = 1.57f;
        
        private String iBackImageUrl = string.Empty;
        private String iFrontImageUrl = string.Empty;
        private bool iIsEffect = true;
        private Color iLed = Color.Gray;
        private Color iLedBorder = Color.Transparent;
        private String iReaderName = string.Empty;

        /// <summary>
        /// Credential IDs whose expiring warning this instance has already shown, mapped to the
        /// expiry at that moment. The map belongs to the instance, so a new WalletCardData for the
        /// same credential starts with an empty map.
        /// </summary>
        private readonly IDictionary<long, DateTime> iExpiringCredential = new Dictionary<long, DateTime>();

        private bool iAutoAuthenticate;
        private bool iAuthenticateChangedEnable;
        private bool iBackImageDownloaded;
        private bool iConnected;
        private bool iConnecting;
        private bool iIsDefault;
        private bool iFrontImageDownloaded;
        private double shadowOpacity = 0.3;
        private bool iHasShadow;
        private bool iIsExpired;
        private bool iIsSelfEncrollment;
        private bool iLeashing;
        private DateTime? iLastUpdate;
        private bool iShownFullFrame;
        private IList<TransportChannel> _transportChannels;

        /// <summary>
        /// Reflects whether the credential authenticates automatically. The private setter writes
        /// the same choice back into Credential.Custom.AutoStatus, so the credential object and the
        /// card stay in step.
        /// </summary>
        public bool AutoAuthenticate
        {
            get => iAutoAuthenticate;

            private set
            {
                iAutoAuthenticate = value;
                // Credential is read without a null check; the setter is only reached from SetData
                // after a null credential has returned early.
                if (Credential.Custom != null) 
                    Credential.Custom.AutoStatus = value ? AutoAuthenticateStatus.On : AutoAuthenticateStatus.Off;

                FireChange(nameof(AutoAuthenticate));
            }
        }

        public bool AuthenticateChangedEnabled
        {
            get => iAuthenticateChangedEnable;
            private set
            {
                iAuthenticateChangedEnable = value;
                FireChange(nameof(AuthenticateChangedEnabled));
            }
        }

        public IList<TransportChannel> TransportChannels
        {
            get => _transportChannels;

            private set
            {
                _transportChannels = value;
                FireChange(nameof(TransportChannels));
            }
        }

        private bool _validDesfireData = true;
        public bool ValidDesfireData
        {
            get => _validDesfireData;
            private set
            {
                _validDesfireData = value;
                FireChange(nameof(ValidDesfireData));
            }
        }

        private bool _isLoadingDesfireData;
        public bool IsLoadingDesfireData
        {
            get => _isLoadingDesfireData;
            private set
            {
                _isLoadingDesfireData = value;
                FireChange(nameof(IsLoadingDesfireData));
            }
        }

        /// <summary>
        /// A front-side card only records the flag, while a back-side card also recomputes
        /// ImgAbsPath from the back image. Neither case raises a change notification for this
        /// property.
        /// </summary>
        private bool BackImageDownloaded
        {
            get => iBackImageDownloaded;
            set
            {
                iBackImageDownloaded = value;
                if (asBackSide) ImgAbsPath = GetImageFullPath(this, false, out var b);
            }
        }

        public String BackImageUrl
        {
            get => iBackImageUrl;
            private set
            {
                // A repeated value returns here without notifying or recomputing the path. A null
                // current value always takes the new one.
                if (iBackImageUrl != null && iBackImageUrl.Equals(value)) return;
                iBackImageUrl = value;
                FireChange(nameof(BackImageUrl));
                if (asBackSide) ImgAbsPath = GetImageFullPath(this, false, out var b);
            }
        }

        public bool Connected
        {
            get => iConnected;
            // Raises no change notification; its effect reaches the view only when updateLEDColor
            // next runs and turns the LED green.
            private set => iConnected = value;
        }

        public bool Connecting
        {
            get => iConnecting;

            set
            {
                iConnecting = value;
                FireChange(nameof(Connecting));
            }
        }

        public BuildingAccess Credential { get; set; }

        private bool isSyncFrontImageFailed;
        public bool IsSyncFrontImageFailed
        {
            get => isSyncFrontImageFailed;
            set
            {
                isSyncFrontImageFailed = value;
                FireChange(nameof(IsSyncFrontImageFailed));
            }
        }

        /// <summary>
        /// Recomputes the front image path on every set. IsSyncFrontImageFailed becomes true only
        /// when the side counts as downloaded but GetImageFullPath still fell back to the default
        /// image. A side that is not yet downloaded always clears the failure flag.
        /// </summary>
        public bool FrontImageDownloaded
        {
            get => iFrontImageDownloaded;
            set
            {
                iFrontImageDownloaded = value;
                
                FrontImageUrlFull = GetImageFullPath(this, true, out var downloadFailed);
                IsSyncFrontImageFailed = iFrontImageDownloaded && downloadFailed;
                FireChange(nameof(FrontImageDownloaded));
            }
        }

        /// <summary>
        /// Chooses the bundled background by credential type; the three listed types have their own
        /// image, and any other type gets the HID background.
        /// </summary>
        public static String GetDefaultCardImage(BuildingAccess ba)
        {
            var defaultImage = "hid_card_bg.png";

            var type = ba.Type;

            if (type == BuildingAccessType.Indala)
            {
                defaultImage = "indala_card_bg.png";
            }
            else if (type == BuildingAccessType.Farpointe)
            {
                defaultImage = "far_pointe_card_bg.png";
            }
            else if (type == BuildingAccessType.PIV)
            {
                defaultImage = "pki_card_bg.png";
            }

            return defaultImage;
        }

        /// <summary>
        /// A card without a positive ID, such as one made by the parameterless constructor, has
        /// nothing to reload and returns at once.
        /// </summary>
        public async Task SyncData()
        {
            if (ID <= 0) return;

            // The null-conditional means a missing UI service yields a null task, and awaiting
            // it throws.
            await AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials()?.RunnerHelperAsync(RefreshData);
        }

        /// <summary>
        /// Sets the LED from a ranging event's proximity, unlike updateLEDColor, which derives it
        /// from the readers seen in a sensor change. Proximities that are not listed fall back to
        /// gray.
        /// </summary>
        public void changeLedColor(CredentialRangingEvent ev)
        {
            Led = ev.CredentialProximity switch
            {
                CredentialProximity.Unknown => Color.Gray,
                CredentialProximity.DeviceZone => Color.Yellow,
                CredentialProximity.AuthenticationZone => GreenLed,
                _ => Color.Gray
            };
        }

        public static readonly Color GreenLed = Color.FromHex("#00FF00");

        private static readonly string Tag = typeof(WalletCardData).FullName;

        private static readonly int BottomBarHeight = 50;

        /// <summary>
        /// Taken from the current screen size when the instance is created, so a later rotation
        /// does not change it until an image is measured.
        /// </summary>
        private double cardWidth = GetDefaultCardWidth();

        /// <summary>
        /// Uses the shorter screen side. A 360x740 phone at scale 0.9 gives 324. A 800x1280 tablet
        /// gives 800 * 0.9 - 40 = 680, and the scale argument is ignored on tablets.
        /// </summary>
        public static double GetDefaultCardWidth(float scale = 0.9f)
        {
            var minLenght = Math.Min(Info.ScreenInformation.Size.Width, Info.ScreenInformation.Size.Height);

            // support tablet
            if (Device.Idiom == TargetIdiom.Tablet) return minLenght * 0.9 - CARD_LIST_PADDING * 2;

            return minLenght * scale;
        }

        /// <summary>
        /// On tablets the height comes from screen height: 1280 * 0.8 - 40 = 984. On phones it
        /// comes from the width: 324 * 1.57 - 50 = 458.68.
        /// </summary>
        public static double GetDefaultCardHeight(float scale = 0.9f)
        {
            // support tablet
            if (Device.Idiom == TargetIdiom.Tablet) return Info.ScreenInformation.Size.Height * 0.8 - CARD_LIST_PADDING * 2;

            return GetDefaultCardWidth(scale) * IMG_CARD_RATIO - BottomBarHeight;
        }
        
        public double CardWidth
        {
            get
            {
                return cardWidth;
            }
            set
            {
                // Only a real change notifies, so measuring the same image twice does not trigger
                // a relayout.
                if (cardWidth != value)
                {
                    cardWidth = value;
                    FireChange(nameof(CardWidth));
                }
            }
        }

        private double cardHeight = GetDefaultCardHeight();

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
                    FireChange(nameof(CardHeight));
                }
            }
        }

        private Rectangle _overlayTextParentBounds;
        public Rectangle OverlayTextParentBounds
        {
            get => _overlayTextParentBounds;
            private set
            {
                _overlayTextParentBounds = value;
                FireChange(nameof(OverlayTextParentBounds));
            }
        }

        private Rectangle _overlayTextBounds;
        public Rectangle OverlayTextBounds
        {
            get => _overlayTextBounds;
            private set
            {
                _overlayTextBounds = value;
                FireChange(nameof(OverlayTextBounds));
            }
        }

        private Rectangle _BackgroundLongPress;
        public Rectangle BackgroundLongPress
        {
            get => _BackgroundLongPress;
            set
            {
                _BackgroundLongPress = value;
                FireChange(nameof(BackgroundLongPress));
            }
        }

        private string overlayText = string.Empty;

        private string overlayDesText = string.Empty;

        private string activityText = string.Empty;

        public string OverlayText
        {
            get => overlayText;
            set
            {
                overlayText = value;
                FireChange(nameof(OverlayText));
            }
        }

        public string OverlayDesText
        {
            get => overlayDesText;
            set
            {
                overlayDesText = value;
                FireChange(nameof(OverlayDesText));
            }
        }

        public string ActivityText
        {
            get => activityText;
            set
            {
                activityText = value;
                FireChange(nameof(ActivityText));
            }
        }
        
        /// <summary>
        /// Until an image is measured, the card spans the default width and height from the origin.
        /// </summary>
        private Rectangle imgBounds = new Rectangle(0, 0, GetDefaultCardWidth(), GetDefaultCardHeight());

        public double ShadowOpacity
        {
            get
            {
                return shadowOpacity;
            }
            set
            {
                shadowOpacity = value;
                FireChange(nameof(ShadowOpacity));
            }
        }

        /// <summary>
        /// Uniform 12-unit padding from originTextSize, so the shadow padding follows the base
        /// overlay text size.
        /// </summary>
        public Thickness ImagePaddingShadow => new Thickness(originTextSize);
        /// <summary>
        /// Shrinks ImageBounds by the padding on every side, using Top for all four because the
        /// padding is uniform. A 324x458.68 image at the origin becomes (12, 12, 300, 434.68).
        /// </summary>
        private Rectangle ImageBoundsPadding =>
            new Rectangle(
                ImageBounds.X + ImagePaddingShadow.Top,
                ImageBounds.Y + ImagePaddingShadow.Top,
                ImageBounds.Width - ImagePaddingShadow.Top * 2f,
                ImageBounds.Height - ImagePaddingShadow.Top * 2f);

        public Rectangle ImageBounds
        {
            get
            {
                return imgBounds;
            }
            set
            {
                // The bounds are stored and notified before updateOverlay, because updateOverlay
                // reads them back through ImageBoundsPadding.
                imgBounds = value;
                FireChange(nameof(ImageBounds));

                updateOverlay();
            }
        }
        
        private string _imgAbsPath = string.Empty;

        /// <summary>
        /// Setting a path always notifies. An empty path keeps the current size, and a path whose
        /// expected size at the default width has a zero or negative side also keeps the current
        /// size.
        /// </summary>
        public string ImgAbsPath
        {
            get
            {
                return _imgAbsPath;
            }
            set
            {
                _imgAbsPath = value;
                FireChange(nameof(ImgAbsPath));
                if (_imgAbsPath.IsNullOrEmpty()) return;
                var imgSize = UtilsHelper.GetExpectImageSize(ImgAbsPath, GetDefaultCardWidth(), -1);
                if (imgSize.Height <= 0 ||
                    imgSize.Width <= 0) return;
                // Width and height are set before ImageBounds because the new bounds are built
                // from them.
                CardWidth = imgSize.Width;
                CardHeight = imgSize.Height;
                ImageBounds = new Rectangle(0, 0, CardWidth, CardHeight);
            }
        }

        private string frontImageUrlFull = string.Empty;

        /// <summary>
        /// Serves both as the starting overlay text size and as the shadow padding around the
        /// image.
        /// </summary>
        private const double originTextSize = 12d;

        private double overlayTextSize = originTextSize;

        public double OverlayTextSize
        {
            get => overlayTextSize;
            set
            {
                overlayTextSize = value;
                FireChange(nameof(OverlayTextSize));
            }
        }

        /// <summary>
        /// Raises no notification of its own. On a front-side card the value flows into ImgAbsPath,
        /// which notifies and resizes; a back-side card only stores it.
        /// </summary>
        public string FrontImageUrlFull
        {
            get
            {
                return frontImageUrlFull;
            }
            set
            {
                frontImageUrlFull = value;
                if (!asBackSide)
                {
                    ImgAbsPath = frontImageUrlFull;
                }
            }
        }

        /// <summary>
        /// Each new url recomputes FrontImageUrlFull, so the resolved file path always follows the
        /// url that was set last.
        /// </summary>
        private String FrontImageUrl
        {
            get => iFrontImageUrl;
            set
            {
                if (iFrontImageUrl != null && iFrontImageUrl.Equals(value)) return;
                iFrontImageUrl = value;
                FrontImageUrlFull = GetImageFullPath(this, true, out var b);
            }
        }

        /// <summary>
        /// Turning the shadow on notifies at once. Turning it off on iOS clears the flag at once.
        /// On other platforms it clears after two seconds on a pool thread, so that notification
        /// arrives off the calling thread.
        /// </summary>
        public bool HasShadow
        {
            get
            {
                return iHasShadow;
            }
            set
            {
                if (!value)
                {
                    if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                    {
                        Task.Delay(2000);
                        iHasShadow = false;
                        FireChange(nameof(HasShadow));
                        return;
                    }
                    else
                    {
                        Task.Run(async () => 
                        {
                            await Task.Delay(2000);
                            iHasShadow = false;
                            FireChange(nameof(HasShadow));
                        });
                    }
                }
                else
                {
                    iHasShadow = true;
                    FireChange(nameof(HasShadow));
                }
                
            }
        }

        /// <summary>
        /// Copied from the credential in SetData; it stays zero for a card made by the
        /// parameterless constructor.
        /// </summary>
        public long ID { get; private set; }

        /// <summary>
        /// Set once per SetData from Credential.IsDefault, with no change notification.
        /// </summary>
        public bool IsDefault => iIsDefault;

        public bool IsExpired
        {
            get => iIsExpired;
            set
            {
                // The overlay is recomputed before the change is raised, so listeners see the new
                // overlay text together with IsExpired.
                iIsExpired = value;
                updateOverlay();
                FireChange(nameof(IsExpired));
            }
        }

        public bool IsEffect
        {
            get => iIsEffect;
            set
            {
                // Updates the overlay text but raises no IsEffect notification itself.
                iIsEffect = value;
                updateOverlay();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Starts with an empty handler so FireChange can call Invoke without a null check;
        /// ResetSubscriptions puts that empty handler back.
        /// </summary>
        public event EventHandler<string> OnPropertyChanged = (b, c) => { };

        public double Position { get; set; }

        public bool IsShownFullFrame 
        {
            get
            {
                return iShownFullFrame;
            }
            set
            {
                iShownFullFrame = value;
                FireChange(nameof(IsShownFullFrame));
            }
        }

        public bool Leashing
        {
            get => iLeashing;
            set
            {
                iLeashing = value;
                FireChange(nameof(Leashing));
            }
        }

        public Color Led
        {
            get => iLed;
            set
            {
                iLed = value;
                FireChange(nameof(Led));
            }
        }

        public Color LedBorder
        {
            get => iLedBorder;
            private set
            {
                iLedBorder = value;
                FireChange(nameof(LedBorder));
            }
        }

        public string ReaderName
        {
            get => iReaderName;
            private set
            {
                if (iReaderName != null && iReaderName.Equals(value)) return;
                iReaderName = value;
                FireChange(nameof(ReaderName));
            }
        }

        public bool Synced { get; set; }

        // hack for low end device
        public bool IsLowEndDevice => Info.IsLowEndDevice;

        public WalletCardData()
        {
        }

        /// <summary>
        /// asBackSide has to be assigned before SetData, because the image setters that SetData
        /// triggers read it.
        /// </summary>
        public WalletCardData(BuildingAccess ba, bool asBackSide = false)
        {
            this.asBackSide = asBackSide;
            SetData(ba);
        }

        private void bleStateChanged(object sender, Plugin.BLE.Abstractions.EventArgs.BluetoothStateChangedArgs e)
        {
            // An empty change carries no readers, so the LED becomes green only when Connected is
            // set and gray otherwise, including when Bluetooth is off.
            updateLEDColor(new SensorChangeInfo());
        }

        private void UpdateFrontImage()
        {
            updateImage(Credential, true);
        }

        private void UpdateBackImage()
        {
            updateImage(Credential, false);
        }

        private readonly bool asBackSide;

        private const int START_SHOW_EXPIRING = 12;

        private double ledOpacity;
        public double LedOpacity
        {
            get => ledOpacity;
            set
            {
                ledOpacity = value;
                FireChange(nameof(LedOpacity));
            }
        }

        /// <summary>
        /// PropertyChanged is raised synchronously on the caller's thread, then OnPropertyChanged
        /// is posted through the primary credentials' RunnerHelper. That relies on
        /// GetPrimaryCredentials() returning a value whenever any property changes.
        /// </summary>
        public void FireChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(() => OnPropertyChanged.Invoke(this, propertyName));
        }

        private void readerConnected(object s, BuildingAccess ba)
        {
            // Reader events are shared by every card, so each card ignores events for other
            // credentials.
            if (ba.ID != Credential.ID)
                return;
            Connected = true;
            Connecting = false;
        }

        private void readerDisonnected(object s, BuildingAccess ba)
        {
            if (ba.ID != Credential.ID)
                return;
            Connected = false;
        }

        /// <summary>
        /// Drops only OnPropertyChanged subscribers; PropertyChanged handlers and the reader and
        /// Bluetooth subscriptions made in SetData remain.
        /// </summary>
        public void ResetSubscriptions()
        {
            OnPropertyChanged = (b, c) => { };
        }

        private void startOpenDoor(Reader rd, string bleGui, BuildingAccess ba)
        {
            if (ba.ID != Credential.ID)
                return;
            // Shows connecting only when the reader's response UI type for this BLE id is the
            // response-button mode.
            if (UtilsHelper.CheckResponseMode(rd.GetResponseUiType(bleGui), ResponseUIType.Responsebutton))
                Connecting = true;
        }

        private void stopOpenDoor(Reader rd, string bleGui, BuildingAccess ba)
        {
            // Connecting is cleared two seconds after the door operation stops, on a pool thread,
            // so the change notification comes from that thread.
            Task.Run(async () =>
            {
                if (ba.ID != Credential.ID)
                    return;
                await Task.Delay(2000);
                Connecting = false;
            });
        }

        /// <summary>
        /// Holds the pending timeout started by stopConnectingAfter; each call cancels and replaces
        /// it.
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;

        private void hceStart(string readerName, long credentialId)
        {
            if (Credential.ID != credentialId)
                return;

            // Connecting clears itself after 1.5 seconds unless hceEnd clears it first or a later
            // hceStart restarts the timer.
            Connecting = true;
            stopConnectingAfter(1500);
        }

        private void hceEnd(string readerName, long credentialId)
        {
            if (Credential.ID != credentialId)
                return;
            Connecting = false;
        }

        private void stopConnectingAfter(int timeout = 1500)
        {
            // Cancelling the older timer means only the latest one clears Connecting. Starts at 0
            // ms and 1000 ms clear the flag at 2500 ms, not at 1500 ms.
            _cancelTokenSource?.Cancel(); // cancel the previous one

            _cancelTokenSource = new CancellationTokenSource();
            // The continuation runs on the thread pool, and a cancelled delay leaves Connecting as
            // the newer call set it.
            Task.Delay(timeout, _cancelTokenSource.Token).ContinueWith(t =>
            {
                if (!t.IsCanceled)
                    Connecting = false;
            }, TaskScheduler.Default);
        }

        /// <summary>
        /// Null or empty input yields a new empty list. Every card is built as a front-side card.
        /// </summary>
        public static IList<WalletCardData> fromBuildingAccesses(IList<BuildingAccess> credentials)
        {
            if (credentials == null || credentials.Count == 0) return new List<WalletCardData>();

            var r = new List<WalletCardData>(credentials.Count);

            for (int i = 0, listSize = credentials.Count; i < listSize; i++)
            {
                // Each card subscribes to the reader and Bluetooth events in SetData as it is
                // built.
                var card = new WalletCardData(credentials[i]);

                // Sets the front path again after construction; because the card is front-side,
                // this also reassigns ImgAbsPath and remeasures the image.
                card.FrontImageUrlFull = GetImageFullPath(card, true, out var b);
                r.Add(card);
            }


            return r;
        }

        public long LastActionTime { get; set; }

        /// <summary>
        /// Logs the card system name, then after three seconds builds the translated warning inside
        /// the primary credentials' runner and shows it as a toast.
        /// </summary>
        private void showExpiringMessage(BuildingAccess ba)
        {
            Cyteno.Core.Services.Log.Debug(Tag, $"BuildingAccess name = {ba.CardSystem?.DisplayName}");
            Task.Delay(3000).ContinueWith(arg =>
            {
                AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(() =>
                {
                    var header = AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING);
                    string description;

                    if (ba.CardSystem == null)
                    {
                        Cyteno.Core.Services.Log.Debug(Tag, $"CardSystem of BUildingAccess (key = {ba.ID}) is null");
                        // Without a card system there is no name to insert, so quotes, the {0}
                        // placeholder and backslashes are stripped from the template.
                        description = AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_HAS_EXPIRING)
                            .Replace("\"", string.Empty)
                            .Replace("{0}", string.Empty)
                            .Replace("\\", string.Empty);
                    }
                    else
                    {
                        // A card system without a card format inserts an empty name into the
                        // template.
                        string name = string.Empty;
                        var cf = ba.CardSystem.CardFormat;
                        if (cf != null)
                            name = cf.Name;
                        description =
                        $"{string.Format(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BUILDING_ACCESS_HAS_EXPIRING), name)}";
                    }

                    AccessUtilities.SessionState.GetInstance().GetPrimaryCredentials().ToastWarning(header, description);
                });
            });
        }

        /// <summary>
        /// True unless the current access rule explicitly sets PushToOpen to false; a null
        /// credential or rule also counts as true.
        /// </summary>
        bool HasPushToOpen(BuildingAccess buildingAccess) => buildingAccess?.CurrentAccessRule?.PushToOpen != false;

        /// <summary>
        /// Fits the current image into the given width and height. Without an image path, or when
        /// the expected size has a zero or negative side, the size is left as it is.
        /// </summary>
        public void updateSize(double width, double height)
        {
            if (string.IsNullOrEmpty(ImgAbsPath))
                return;

            var imgSize = UtilsHelper.GetExpectImageSize(ImgAbsPath, width, height);
         
            if (imgSize.Height <= 0 ||
                imgSize.Width <= 0)
                return;

            // Applied on the main thread, so the bound size properties change there even when the
            // call comes from elsewhere.
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                CardWidth = imgSize.Width;
                CardHeight = imgSize.Height;
                ImageBounds = new Rectangle(0, 0, CardWidth, CardHeight);
            });
        }
        /// <summary>
        /// Layout rectangles for the LED, DESFire warning, sensor name, activity text and loading
        /// items are set from outside, and each one notifies on every set.
        /// </summary>
        private Rectangle _ledBounds;
        public Rectangle LedBounds
        {
            get => _ledBounds;
            set
            {
                _ledBounds = value;
                FireChange(nameof(LedBounds));
            }
        }

        private Rectangle _desfireIssueBounds;

        public Rectangle DesfireIssueBounds
        {
            get => _desfireIssueBounds;
            set
            {
                _desfireIssueBounds = value;
                FireChange(nameof(DesfireIssueBounds));
            }
        }

        private Rectangle _sensorNameBounds;
        public Rectangle SensorNameBounds
        {
            get => _sensorNameBounds;
            set
            {
                _sensorNameBounds = value;
                FireChange(nameof(SensorNameBounds));
            }
        }

        private Rectangle _activityTexBounds;
        public Rectangle ActivityTexBounds
        {
            get => _activityTexBounds;
            set
            {
                _activityTexBounds = value;
                FireChange(nameof(ActivityTexBounds));
            }
        }

        private Rectangle _loadingBounds;
        public Rectangle LoadingBounds
        {
            get => _loadingBounds;
            set
            {
                _loadingBounds = value;
                FireChange(nameof(LoadingBounds));
            }
        }

        private Rectangle _loadingTextBounds;
        public Rectangle LoadingTextBounds
        {
            get => _loadingTextBounds;
            set
            {
                _loadingTextBounds = value;
                FireChange(nameof(LoadingTextBounds));
            }
        }

        private void SetData(BuildingAccess ba)
        {
            // The credential is stored even when null. A null credential leaves every other field
            // as it was.
            Credential = ba;

            if (Credential == null) return;

            ID = Credential.ID;

            var custom = Credential.Custom;
            // The AutoAuthenticate setter writes this status straight back into the same Custom
            // object.
            AutoAuthenticate = custom.AutoStatus == AutoAuthenticateStatus.On;
            AuthenticateChangedEnabled = custom.EnabledChangeStatus;

            // Each side stores its url, checks whether the file is present and starts a download
            // when it is not. Which side feeds ImgAbsPath depends on asBackSide.
            UpdateBackImage();
            UpdateFrontImage();

            // Bluetooth state and Connected decide the first colour, because no readers are known
            // yet.
            updateLEDColor(new SensorChangeInfo());

            // checkExpired sets IsExpired and may queue the expiring warning. IsEffect then
            // recomputes the overlay with both flags current.
            checkExpired();
            IsEffect = Credential.IsInEffective();
            iIsDefault = Credential.IsDefault;
            // Reader events that fired before subscribing are not replayed, so the current
            // connection is read from the reader manager.
            Connected = Platform.ManagerRegistry.Readers.HasPKIConnected(ba.ID);

            // The handlers filter by credential ID themselves, so every card can subscribe to the
            // same shared reader events.
            Platform.ManagerRegistry.Readers.ReaderConnected += readerConnected;
            Platform.ManagerRegistry.Readers.ReaderDisconnected += readerDisonnected;
            Platform.ManagerRegistry.Readers.OnStartOpenDoor += startOpenDoor;
            Platform.ManagerRegistry.Readers.OnStopOpenDoor += stopOpenDoor;

            Plugin.BLE.CrossBluetoothLE.Current.StateChanged += bleStateChanged;
        }

        /// <summary>
        /// Reads the credential again from the store; a missing one keeps the current data.
        /// </summary>
        private async Task RefreshData()
        {
            // The credential is looked up again by the ID stored in the last SetData.
            var ba = await Platform.ManagerRegistry.BuildingAccesses.GetAsync(ID);
            if (ba != null)
                SetData(ba);
        }

        /// <summary>
        /// The local file of the card's front or back image, or the default image of its type when
        /// no valid file is stored; isDefaultImage tells which.
        /// </summary>
        private static string GetImageFullPath(WalletCardData cd, bool isFront, out bool isDefaultImage)
        {
            var url = isFront ? cd.FrontImageUrl : cd.BackImageUrl;
            // The stored file is looked up by url and the credential's user ID, so cd.Credential
            // must be set. With no valid file a PIV credential resolves to pki_card_bg.png and
            // isDefaultImage becomes true.
            var fileLocal = Platform.ManagerRegistry.MediaFiles.GetMediaFile(url, cd.Credential.UserID);
            var fileStr = string.Empty;
            if (fileLocal != null && fileLocal.FileValid())
                fileStr = fileLocal.GetFullPath();

            isDefaultImage = string.IsNullOrEmpty(fileStr);
            if (isDefaultImage)
                fileStr = GetDefaultCardImage(cd.Credential);

            return fileStr;
        }

        private void updateImage(BuildingAccess ba, bool isFront)
        {
            // The front side uses the display url and the back side uses the back-side url of the
            // same credential.
            var url = isFront ? ba.CardURLDisplay : ba.CardBackSideUrl;

            var file = Platform.ManagerRegistry.MediaFiles.GetMediaFile(url, ba.UserID);
            // An empty url counts as downloaded, so nothing is fetched for a side without image.
            var downloaded = url.IsNullOrEmpty() || (file != null && file.FileValid());
            if (isFront)
            {
                // The url is set before the downloaded flag, so the flag's setter resolves the
                // path against the new url.
                FrontImageUrl = url;
                FrontImageDownloaded = downloaded;
            }
            else
            {
                BackImageUrl = url;
                BackImageDownloaded = downloaded;
            }
            if (!downloaded)
                Task.Run(async () =>
                {
                    // The download runs on a pool thread. On success both url notifications are
                    // raised whichever side was fetched.
                    var mediaFile = await Platform.ManagerRegistry.MediaFiles.downloadCredentialImages(ba, isFront);
                    if (mediaFile != null && mediaFile.FileValid())
                    {
                        FireChange(nameof(FrontImageUrl));
                        FireChange(nameof(BackImageUrl));
                        // Marked downloaded only while this card still holds that credential and url.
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
        /// Gray while Bluetooth is off or no reader of this credential's card system is in the
        /// change; yellow when one is; green when connected or one is within its activation
        /// distance.
        /// </summary>
        public void updateLEDColor(SensorChangeInfo info)
        {
            if (Credential == null || Plugin.BLE.CrossBluetoothLE.Current.State != Plugin.BLE.Abstractions.BluetoothState.On)
            {
                Led = Color.Gray;
                return;
            }

            var readers = new List<Reader>();
            // A reader counts when its own card system matches the credential's, or when its
            // accessible list contains it. A null change contributes no readers.
            foreach (var r in info?.NewReaders ?? new List<Reader>())
                if (r.CardSystemID == Credential.CardSystemID
                    || (r.AccessibleCardSystemIDs != null && r.AccessibleCardSystemIDs.Contains(Credential.CardSystemID)))
                    readers.Add(r);

            bool inRange = false;
            foreach (var r in readers)
                if (r.Distance <= r.ActivationDistance) inRange = true;

            if (Connected || inRange)
                Led = GreenLed;
            else if (readers.Count > 0)
                Led = Color.Yellow;
            else
                Led = Color.Gray;
        }

        /// <summary>
        /// An expired card shows the expired text; one not yet in effect shows when it starts. The
        /// text sits inside the image less its shadow padding.
        /// </summary>
        public void updateOverlay()
        {
            // The parent bounds are refreshed on every call, so any image resize moves the overlay
            // with it.
            OverlayTextParentBounds = ImageBoundsPadding;
            if (IsExpired)
            {
                // Expired takes precedence over not-yet-in-effect; an expired card shows no start
                // date.
                OverlayText = AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.EXPIRED);
                OverlayDesText = string.Empty;
            }
            else if (!IsEffect)
            {
                OverlayText = AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.NOT_EFFECT);
                // The effect date is converted to local time before it fills the translated
                // template.
                OverlayDesText = Credential == null ? string.Empty :
                    string.Format(AccessUtilities.SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.NOT_EFFECT_UNTIL), Credential.EffectDate.ToLocalTime());
            }
            else
            {
                OverlayText = string.Empty;
                OverlayDesText = string.Empty;
            }
        }

        private void checkExpired()
        {
            // Credential must be non-null here; SetData only calls this after its null check.
            IsExpired = Credential.IsExpired();

            // The expiring warning is shown once per credential, when it expires within
            // START_SHOW_EXPIRING hours.
            if (!IsExpired && !Credential.IsNeverExpiry()
                && Credential.Expiry - DateTUtils.CurrentTimeStampDate() <= TimeSpan.FromHours(START_SHOW_EXPIRING)
                && !iExpiringCredential.ContainsKey(Credential.ID))
            {
                // The ID is recorded before the message is queued, so a later SetData on this
                // instance does not show it again. An expiry 10 hours away passes the 12-hour
                // check; one 13 hours away does not.
                iExpiringCredential[Credential.ID] = Credential.Expiry;
                showExpiringMessage(Credential);
            }
        }

        /// <summary>
        /// Shows the DESFire data state the DESFire caches report for this card (the wallet page's
        /// changed handler): loading while it is validated, the warning once it is invalid or expired.
        /// </summary>
        public void warnDesfireData(AccessUtilities.CredentialEntry state, bool isBleDesfire)
        {
            // The two flags come from a single read of the entry's validation state.
            var validation = state.GetState();
            IsLoadingDesfireData = validation == AccessUtilities.ValidationState.Validating;
            // Validating sets loading and keeps the data valid; Invalid or Expired clears valid
            // and loading; any other state shows valid data without loading.
            ValidDesfireData = validation != AccessUtilities.ValidationState.Invalid
                               && validation != AccessUtilities.ValidationState.Expired;
        }

        /// <summary>
        /// A new card of the same credential for another view (the wallet page builds one per
        /// card view); it keeps the card's position, QR token and update time.
        /// </summary>
        public WalletCardData(WalletCardData other) : this(other.Credential)
        {
            // The base constructor builds a front-side card from the same credential, so the other
            // card's asBackSide is not carried over. These three values are then copied over the
            // defaults.
            Position = other.Position;
            QRToken = other.QRToken;
            UpdatedTime = other.UpdatedTime;
        }

        public string QRToken { get; set; }

        public DateTime UpdatedTime { get; set; }

        /// <summary>
        /// The kind of the card's credential (the wallet page logs it).
        /// </summary>
        public BuildingAccessType? CredentialSubjectType => Credential?.Type;

        /// <summary>
        /// Takes the server's credential, QR token and update time for this card (the wallet page
        /// matches them by ID); without a server credential the card keeps its own.
        /// </summary>
        public void update((BuildingAccess credential, string qrToken, DateTime updatedTime) remote)
        {
            if (remote.credential != null)
                SetData(remote.credential);
            // The QR token and update time are replaced even when the server sent no credential.
            QRToken = remote.qrToken;
            UpdatedTime = remote.updatedTime;
        }
    }
}
