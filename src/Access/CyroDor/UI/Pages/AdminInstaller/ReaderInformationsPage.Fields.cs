using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using com.cyrodor.wallet.authV2.Models;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class ReaderInformationsPage
    {
        private const string TAG = nameof(ReaderInformationsPage);

        // The reader the page shows.
        private Reader iReader;
        // What the last read of the reader returned: its hardware and Wi-Fi information.
        private global::a.HardwareInfo hardwareInfo;
        private WifiInfoV2 wifiInfo;
        // The rows of the section being built (each section creator starts a new list).
        private ObservableCollection<CellViewModel> groupInfoData;
        // The hardware revision row and the editable "universal" switch row, when shown.
        private CellViewModel HarwareRevisonCell;
        private CellViewModel EnableUnviversalCell;
        private string programTime;
        private bool canProgramKey;
        private bool? isSensorProcessing;
        private bool macConfigured;
        // Whether the reader is read as an administrator (ConnectSensor).
        private bool IsAdmin;

        private IEnumerable sensorInformations;
        private bool showBottomControl;
        private bool showProgramKey;
        private bool showSyncKey;
        private bool showUpdateKey;
        private Rectangle syncKeyBounds;
        private Rectangle updateKeyBounds;
        private ICommand syncConfigCommand;
        private ICommand updateFirmwareCommand;
        private Constraint yBottomControlConstrain;
        private string programKeyButtonText;

        // What the last read of the reader returned besides the hardware and Wi-Fi information.
        private SensorVersion sensorVersion;
        private SensorTemperature sensorOperationInfo;
        private SamDetail samDetail;
        // Seconds the key programming or factory reset has run (reset to 0 at each start and failure).
        private int time;
        // Set when a key programming attempt has ended, whatever its outcome.
        private bool forceProcessingFinished;
        // The configuration request the key programming sends (ConstsRequest) and the command tag of
        // that request (Tags); the page programs with the forced type.
        private int contactlessConfigRequestType = ConstsRequest.SET_SENSOR_FORCE_TYPE;
        private int currentCommandType = Tags.TagServerForceUpdateAuthentication;
        // The LF request the key programming reconnects the reader with.
        private LfRequestContext lfContext
        {
            get
            {
                return new LfRequestContext(iReader)
                {
                    sendInitPackage = true,
                    sendDisconnect = true,
                    waitForResponse = true,
                    connectedDevice = iReader.uuid,
                    guidDevice = com.cyrodor.Access.CyroDor.Kernel.Extensions.GetService<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Util>().parseUuid(iReader.uuid),
                    isLeashingService = false,
                    cardType = com.cyrodor.wallet.authV2.Models.Card.CardType.ETHERLAND_60BIT,
                    technology = com.cyrodor.wallet.authV2.Models.Card.Technology.DESFire,
                    enableDESFire = Kernel.Instance.canAuthV2(iReader),
                };
            }
        }

        // The signed-in user whose rights decide what the page offers.
        private User GetUser()
        {
            return global::Platform.ManagerRegistry.Users.GetActiveUser(false);
        }

        public ReaderInformationsPage(Reader reader) : base(reader)
        {
            iReader = reader;
            InitializeComponent();
        }
    }
}
