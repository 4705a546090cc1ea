/*
 * Builds a page of grouped reader information sections and offers actions to sync configuration,
 * update firmware, program keys or factory-reset the reader. A static factory creates the page and
 * awaits an init method, which fetches fresh reader data through getReaderInfo; that method copies
 * the connected sensor's data into page fields that the section builders then read. Each builder
 * resets the shared groupInfoData collection and appends rows through addRowData, so sections must
 * be built one at a time. Key programming and factory reset run inside cancellable, time-limited
 * loading screens, and their cancellations surface as OperationCanceledException, which
 * doExceptionHandled skips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.BLE;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.Access.Models.Events;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;
using Cyteno.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Card;
using AccessUtilities;
using EventType = com.cyrodor.Access.Models.Events.EventType;
using CardType = com.cyrodor.wallet.authV2.Models.Card.CardType;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
	public partial class ReaderInformationsPage : ContentPageAsync<Reader>
  {
     /// <summary>
     /// Bindable so XAML can bind the program-key command in both directions; it starts with no
     /// command.
     /// </summary>
     public static readonly BindableProperty ProgramKeyCommandProperty = BindableProperty
      .Create(nameof(ProgramKeyCommand),
       typeof(ICommand),
       typeof(ReaderInformationsPage),
       null,
       BindingMode.TwoWay);
      /// <summary>
      /// Bound list of SensorInformation sections. The init methods replace it with a whole new
      /// list rather than adding to it, so each refresh raises a single notification.
      /// </summary>
      public IEnumerable SensorInformations
      {
        get
        {
          return sensorInformations;
        }
        set
        {
           sensorInformations = value; 
           OnPropertyChanged();
        }
      }

        
      /// <summary>
      /// Setting this also rebuilds YBottomControlConstrain, so the bottom control's vertical
      /// position follows its visibility.
      /// </summary>
      public bool ShowBottomControl
      {
        get
        {
          return showBottomControl;
        }
        set
        {
           showBottomControl = value; 
           // Distance from the parent's bottom edge is 65 when the control is shown and 30
           // otherwise; with a parent 800 high, the Y value is 735 or 770.
           var offset = showBottomControl ? 65 : 30 ;
           // The lambda captures offset, so the constraint is fixed at creation; the next set of
           // ShowBottomControl creates a new one.
           YBottomControlConstrain = Constraint.RelativeToParent((parent) =>
            {
              return parent.Height - offset;
            });
           OnPropertyChanged();
        }
      }

      public bool ShowProgramKey
      {
        get
        {
          return showProgramKey;
        }
        set
        {
           showProgramKey = value; 
           OnPropertyChanged();
        }
      }

      /// <summary>
      /// Changing this or ShowUpdateKey makes OnPropertyChanged recompute both key bounds.
      /// </summary>
      public bool ShowSyncKey
      {
        get
        {
          return showSyncKey;
        }
        set
        {
           showSyncKey = value; 
           OnPropertyChanged();
        }
      }

      /// <summary>
      /// Layout bounds for the sync key, assigned only by OnPropertyChanged when key visibility
      /// changes.
      /// </summary>
      public Rectangle SyncKeyBounds
      {
        get
        {
          return syncKeyBounds;
        }
        set
        {
           syncKeyBounds = value; 
           OnPropertyChanged();
        }
      }

      public ICommand SyncConfigCommand
      {
        get
        {
          return syncConfigCommand;
        }
        set
        {
           syncConfigCommand = value; 
           OnPropertyChanged();
        }
      }

      public bool ShowUpdateKey
      {
        get
        {
          return showUpdateKey;
        }
        set
        {
           showUpdateKey = value; 
           OnPropertyChanged();
        }
      }

      public Rectangle UpdateKeyBounds
      {
        get
        {
          return updateKeyBounds;
        }
        set
        {
           updateKeyBounds = value; 
           OnPropertyChanged();
        }
      }

      public ICommand UpdateFirmwareCommand
      {
        get
        {
          return updateFirmwareCommand;
        }
        set
        {
           updateFirmwareCommand = value; 
           OnPropertyChanged();
        }
      }
      /// <summary>
      /// Constraint for the bottom control's Y position, replaced whenever ShowBottomControl is
      /// set.
      /// </summary>
      public Constraint YBottomControlConstrain
      {
        get
        {
          return yBottomControlConstrain;
        }
        set
        {
           yBottomControlConstrain = value; 
           OnPropertyChanged();
        }
      }
      /// <summary>
      /// Label of the program-key button, set by createProgramKeyInfoSection to the
      /// program-the-keys or factory-reset text depending on canProgramKey.
      /// </summary>
      public string ProgramKeyButtonText
      {
        get
        {
          return programKeyButtonText;
        }
        set
        {
           programKeyButtonText = value; 
           OnPropertyChanged();
        }
      }

      /// <summary>
      /// Runs the base notification first, then lays out the two bottom keys whenever either
      /// visibility flag changes.
      /// </summary>
      protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
      {
          base.OnPropertyChanged(propertyName);
          if (string.Equals(propertyName, nameof(ShowUpdateKey)) ||
              string.Equals(propertyName, nameof(ShowSyncKey)))
          {
            // With both keys shown, each takes half the width, sync at x 0 and update at x 1; with
            // only one shown, it takes the full width. If neither is shown, the bounds keep their
            // last values. Setting a bounds property re-enters this method with a different
            // property name, which falls outside this branch, so no loop occurs.
            if (ShowUpdateKey && ShowSyncKey)
            {
              UpdateKeyBounds = new Rectangle(1,0,0.5, 1);
              SyncKeyBounds = new Rectangle(0,0, 0.5, 1);
            }
            else if(ShowSyncKey)
            {
              SyncKeyBounds = new Rectangle(0,0, 1, 1);
            }
            else if( ShowUpdateKey)
            {
              UpdateKeyBounds = new Rectangle(0,0, 1, 1);
            }
          }
      }

      /// <summary>
      /// Builds a page and awaits InitWallet before returning it, so callers receive a page whose
      /// sections are already filled. fromService picks the sync event type that getReaderInfo
      /// reports.
      /// </summary>
      public static async Task<ReaderInformationsPage> CreateWalletReaderInformationPage(Reader reader, bool fromService = true, CancellationToken cancellationToken = default(CancellationToken))
      {
        var page = new ReaderInformationsPage(reader);
        await page.InitWallet(fromService, cancellationToken);
        return page;
      }

      /// <summary>
      /// Builds a page for the installer flow. Cancellation is checked before and after InitAdmin,
      /// so a cancelled caller gets OperationCanceledException instead of a page. A cancel chosen
      /// in getReaderInfo's warning dialog also propagates out of here.
      /// </summary>
      public static async Task<ReaderInformationsPage> CreateAdminReaderInformationPage(Reader reader, CancellationToken cancellationToken = default(CancellationToken))
      {
        var page = new ReaderInformationsPage(reader);
        cancellationToken.ThrowIfCancellationRequested();
        await page.InitAdmin(cancellationToken);
        cancellationToken.ThrowIfCancellationRequested();
        return page;
      }

      /// <summary>
      /// Sets button visibility from the user's installer rights, fetches reader data with
      /// forService false, then builds the sections and wires the firmware and sync commands. It
      /// mirrors InitWallet apart from that flag.
      /// </summary>
      private async Task InitAdmin(CancellationToken cancellationToken = default(CancellationToken))
      {
        var user = this.GetUser();
        // Sync is offered only when the user may sync configuration and the reader is not new.
        ShowSyncKey = user.IsInstallerSyncConfig() && !(iReader.IsNewReader());
        ShowUpdateKey = user.IsInstallerUpdateFirmare();
        // The bottom bar appears when at least one of its keys is visible.
        ShowBottomControl = this.ShowSyncKey || this.ShowUpdateKey;
        IsAdmin = false;
        ShowProgramKey = false;
        IList<SensorInformation> inforSections = new List<SensorInformation>();
        LfRequestContext lfContext = new LfRequestContext(iReader)
        {
          sendInitPackage = true,
          sendDisconnect = true,
          waitForResponse = true,
          requestDelay = await com.cyrodor.Access.CyroDor.Kernel.Extensions.GetService<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Scanning>().getDelay(),
          connectedDevice = iReader.uuid,
          guidDevice = com.cyrodor.Access.CyroDor.Kernel.Extensions.GetService<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Util>().parseUuid(iReader.uuid),
          isLeashingService = false,
          cardType = CardType.ETHERLAND_60BIT,
          technology = Technology.DESFire,
          enableDESFire = Kernel.Instance.canAuthV2(iReader),
        };
          // Must finish before the section builders run, because it fills wifiInfo, hardwareInfo,
          // samDetail and the other fields they read.
          await getReaderInfo(false, cancellationToken);
          cancellationToken.ThrowIfCancellationRequested();
          // Array order is display order. A builder that returns null, because its data or reader
          // support is missing, leaves its section out.
          Func<SensorInformation>[] sectionCreatorLists = {
                                            this.createHardwareInfoSection,
                                            this.createHealthCheckInfoSection,
                                            this.createHIDSection,
                                            this.createOperationInfoSection,
                                            this.createKeypadInfoSection,
                                            this.createWifiInfoSection,
                                            this.createSamInfoSection,
                                            this.createSioInfoSection,
                                            this.createLidarInfoSection,
                                            this.createManufactureInfoSection
                                            };
          foreach (var creator in sectionCreatorLists)
          {
            SensorInformation section = creator();
            if(section != null)
            {
              inforSections.Add(section);
            }
          }
          SensorInformations = inforSections;
          // Firmware update errors are logged and passed to ExceptionHandled inside the command,
          // so they do not escape the bound command.
          UpdateFirmwareCommand = com.cyrodor.Access.UI.Events.BoundCommand(async () =>
          {
            try
            {
              await AdminInstallerPage.updateFirmware(iReader, this.Navigation, null);
            }
            catch (Exception e)
            {
              Cyteno.Core.Services.Log.Exception(TAG, " UpdateFimware exception", e);
              await ExceptionHandled(e, false);
            }
          });
          // The sync command runs syncSensorConfig, which performs its own internet and reader
          // checks.
          SyncConfigCommand = com.cyrodor.Access.UI.Events.BoundCommand(syncSensorConfig);
      }

      /// <summary>
      /// Wallet counterpart of InitAdmin. forService defaults to true, which makes getReaderInfo
      /// raise SYNC_SENSOR rather than SYNC_SENSOR_DIRECT.
      /// </summary>
      public async Task InitWallet(bool forService = true, CancellationToken cancellationToken = default(CancellationToken))
      {
        var user = this.GetUser();
        ShowSyncKey = user.IsInstallerSyncConfig() && !(iReader.IsNewReader());
        ShowUpdateKey = user.IsInstallerUpdateFirmare();
        ShowBottomControl = this.ShowSyncKey || this.ShowUpdateKey;
        IsAdmin = false;
        ShowProgramKey = false;
        IList<SensorInformation> inforSections = new List<SensorInformation>();
        LfRequestContext lfContext = new LfRequestContext(iReader)
        {
          sendInitPackage = true,
          sendDisconnect = true,
          waitForResponse = true,
          requestDelay = await com.cyrodor.Access.CyroDor.Kernel.Extensions.GetService<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Scanning>().getDelay(),
          connectedDevice = iReader.uuid,
          guidDevice = com.cyrodor.Access.CyroDor.Kernel.Extensions.GetService<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Util>().parseUuid(iReader.uuid),
          isLeashingService = false,
          cardType = CardType.ETHERLAND_60BIT,
          technology = Technology.DESFire,
          enableDESFire = Kernel.Instance.canAuthV2(iReader),
        };
          // Passing forService through selects the event type reported while syncing the sensor.
          await getReaderInfo(forService, cancellationToken);
          cancellationToken.ThrowIfCancellationRequested();
          Func<SensorInformation>[] sectionCreatorLists = {
                                            this.createHardwareInfoSection,
                                            this.createHealthCheckInfoSection,
                                            this.createHIDSection,
                                            this.createOperationInfoSection,
                                            this.createKeypadInfoSection,
                                            this.createWifiInfoSection,
                                            this.createSamInfoSection,
                                            this.createSioInfoSection,
                                            this.createLidarInfoSection,
                                            this.createManufactureInfoSection
                                            };
          foreach (var creator in sectionCreatorLists)
          {
            SensorInformation section = creator();
            if(section != null)
            {
              inforSections.Add(section);
            }
          }
          SensorInformations = inforSections;
          UpdateFirmwareCommand = com.cyrodor.Access.UI.Events.BoundCommand(async () =>
          {
            try
            {
              await AdminInstallerPage.updateFirmware(iReader, this.Navigation, null);
            }
            catch (Exception e)
            {
              Cyteno.Core.Services.Log.Exception(TAG, " UpdateFimware exception", e);
              await ExceptionHandled(e, false);
            }
          });
          SyncConfigCommand = com.cyrodor.Access.UI.Events.BoundCommand(syncSensorConfig);
      }

      /// <summary>
      /// Completes the page's result with null through SetResult.
      /// </summary>
      public void CancelClicked(Object sender, EventArgs e)
      {
        this.SetResult(null);
      }

      /// <summary>
      /// Checks connectivity and that a reader is loaded, fetches the latest reader record, then
      /// hands it to AdminInstallerPage.ConfigReader with start and stop callbacks. Each early exit
      /// shows a toast with its own error code (403 offline, 202 no reader, 203 no synced reader)
      /// and returns. Other exceptions are logged and passed to ExceptionHandled.
      /// </summary>
      private async Task syncSensorConfig()
      {
        try
        {
          if(!await App.CheckInternet())
          {
            await Toast.Error(errorCode: 403,
                         debugLabel: TranslationData.ERROR,
                              text: TranslationData.ERROR_NO_INTERNET,
                             cache: true,
                             close: true,
                              time: 2);
            return;
          }
          if(iReader == null)
          {
            await Toast.Error(errorCode: 202,
                         debugLabel: TranslationData.ERROR,
                              text: TranslationData.DB_SELECT_ERROR,
                             cache: true,
                             close: true,
                              time: 1);
            return;
          }
          var currentReader = iReader;
          // Unlike the init contexts, this one keeps the connection open (sendDisconnect false);
          // stopConfig later uses it to end the LF session.
          LfRequestContext lfContext = new LfRequestContext(currentReader)
          {
            sendInitPackage = true,
            sendDisconnect = false,
            waitForResponse = true,
            requestDelay = await com.cyrodor.Access.CyroDor.Kernel.Extensions.GetService<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Scanning>().getDelay(),
            connectedDevice = currentReader.uuid,
            guidDevice = com.cyrodor.Access.CyroDor.Kernel.Extensions.GetService<com.cyrodor.wallet.authV2.Services.Contracts.IAuthV2Util>().parseUuid(currentReader.uuid),
            isLeashingService = false,
            cardType = CardType.ETHERLAND_60BIT,
            technology = Technology.DESFire,
            enableDESFire = Kernel.Instance.canAuthV2(iReader),
          };
          // Replaces the local copy with the synced reader; the LF context above was built from
          // the reader as it was before this call.
          currentReader = await currentReader.getSyncing();
          if(currentReader != null)
          {
            await AdminInstallerPage.ConfigReader(currentReader, this.Navigation, async (cancellationToken) =>
            {
              return await startConfig(cancellationToken);
            }, async (cancellationToken) =>
            {
              return await stopConfig(lfContext, cancellationToken);
            }, true);
          }
          else
          {
              await Toast.Error(errorCode: 203,
                                debugLabel: TranslationData.ERROR,
                                     text: TranslationData.ERROR_SYNC_SENSOR,
                                    cache: true,
                                    close: true,
                                     time: 2);
          }
        }
        catch (Exception e)
        {
          Cyteno.Core.Services.Log.Exception(TAG, "syncSensorConfig() exception", e);
          await ExceptionHandled(e, false);
        }
      }

      /// <summary>
      /// Start callback for ConfigReader. It only checks the token and reports success.
      /// </summary>
      private async Task<bool> startConfig(CancellationToken cancellationToken)
      {
        cancellationToken.ThrowIfCancellationRequested();
        return true;
      }

      /// <summary>
      /// Stop callback: ends the LF session and tells EndLF whether the run was cancelled. It
      /// leaves config mode even if EndLF throws, and returns true unless EndLF throws.
      /// </summary>
      private async Task<bool> stopConfig(LfRequestContext lfContext, CancellationToken cancellationToken)
      {
        try
        {
          await ReaderSessionHelper.EndLF(lfContext, cancellationToken.IsCancellationRequested);
        }
        finally
        {
          Loading.Instance.IsOnConfigMode(false);
        }
        return true;
      }

      /// <summary>
      /// Loads fresh reader data and connects to the sensor to fill the page fields that the
      /// section builders use. A second call while one is running returns at once because of
      /// isSensorProcessing. Cancellation, including the user declining the warning dialog,
      /// propagates to the caller; other errors go to ExceptionHandled and are swallowed, leaving
      /// the fields as they were.
      /// </summary>
      private async Task getReaderInfo(bool forService = true, CancellationToken cancellationToken = default(CancellationToken))
      {
        if(isSensorProcessing == true)
        {
          return;
        }
        var user = this.GetUser();
        Cyteno.Core.Services.Log.Debug(TAG, "getReaderInfo...........reader.Identifier: " + iReader.Identifier);

        // Linked to the caller's token, so either the caller or the loading screen's cancel action
        // can cancel the sync.
        CancellationTokenSource cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(new CancellationTokenSource().Token, cancellationToken);
        var tagID = iReader.EventTagId;
        PelririoTransportContext<Nothing> status = null;
        try
        {
          isSensorProcessing = true;
          // The server copy replaces iReader only when one is returned; otherwise the current
          // reader is kept.
          var newReader = await iReader.getSyncing().ShowLoadingText(TranslationData.FETCH_SENSOR_FROM_SERVER, cancellationTokenSource.Cancel, cancellationToken);
          cancellationToken.ThrowIfCancellationRequested();
          if(newReader != null)
          {
            iReader = newReader;
          }
          // forService true gives SYNC_SENSOR; false gives SYNC_SENSOR_DIRECT.
          var eventType = forService ? EventType.SYNC_SENSOR : EventType.SYNC_SENSOR_DIRECT;
          // The callback connects to the sensor and, only on success, copies its Wi-Fi, version,
          // operation, SAM and hardware data into page fields. The header's reader is updated on
          // every attempt, successful or not.
          status = await SensorTransportRequest.SyncSensor(iReader, cancellationTokenSource, async (Reader sensor, LfRequestContext lfContext, CancellationTokenSource source) =>
                                                   {
                                                     var connectSensor = await SensorTransportRequest.ConnectSensor(IsAdmin, sensor, lfContext, source);
                                                     if (connectSensor?.isSuccess ?? false)
                                                     {
                                                       wifiInfo = sensor.WifiInfoData;
                                                       sensorVersion = sensor.SensorVersion;
                                                       sensorOperationInfo = sensor.SensorOperationInfo;
                                                       samDetail = sensor.SamDetail;
                                                       hardwareInfo = sensor.HardwareInfo;
                                                     }
                                                     iHeaderDeviceInfo.IReader = sensor;
                                                     return connectSensor;
                                                   }, eventType);
          cancellationToken.ThrowIfCancellationRequested();

          // A null or failed status asks the user whether to continue without hardware data.
          // Declining throws TaskCanceledException, which the catch below rethrows.
          if(status == null || status.isSuccess == false)
          {
            var isConfim = await Loading.ConfirmAsync(TranslationData.SENSOR_CANNOT_READ_HARDWARE_INFORMATION, TranslationData.ALERT, TranslationData.OK, TranslationData.CANCEL, true, false, false, true, "ic_warning.png", null);
            if(!isConfim)
            {
              throw new TaskCanceledException();
            }
          }
        }
        catch(Exception e)
        {
          // TaskCanceledException derives from OperationCanceledException, so both user and token
          // cancels leave this method. Everything else is shown and swallowed.
          if(e is OperationCanceledException || e is TaskCanceledException)
          {
            throw e;
          }
          await ExceptionHandled(e, false);
        }
        finally
        {
          // Clears the re-entry flag on every exit path, including cancellation.
          isSensorProcessing = false;
        }
      }

      /// <summary>
      /// Every builder replaces groupInfoData before adding rows, because addRowData always appends
      /// to that field. Building two sections at once would mix their rows.
      /// </summary>
      private SensorInformation createHIDSection()
      {
        // Readers without HID support get no HID section.
        if(!iReader.IsSupportHid())
        {
          return null;
        }
          groupInfoData = new ObservableCollection<CellViewModel>();
          addRowData( TranslationData.ROUTER_VERSION, iReader.HidRouterVersion);
          addRowData( TranslationData.SAM_VERSION, iReader.HidSamVersion);

          return new SensorInformation(groupInfoData)
                              {
                                HeaderTitle = TranslationData.HID_READER_INFORMATION
                              };
      }

      /// <summary>
      /// Key-programming section. It also decides canProgramKey, which ProgramKeyClicked and
      /// createUniversalCredentialSection read, and sets the button text to match.
      /// </summary>
      private SensorInformation createProgramKeyInfoSection()
      {
          groupInfoData = new ObservableCollection<CellViewModel>();
          // A nonzero GlobalTransportKeyEnv counts as programmed. The same yes/no value fills both
          // the house key row and the global transport key row.
          var isProgrammed = iReader.GlobalTransportKeyEnv != 0 ? 
                                        TranslationData.CONFIRM_YES : TranslationData.CONFIRM_NO;
          // Keys can be programmed only when no environment is set and the serial equals that
          // literal string. With env 0 and any other serial, or with any nonzero env, the button
          // offers a factory reset.
          canProgramKey = iReader.GlobalTransportKeyEnv == 0 && string.Equals(iReader.Serial, "0000000000000000");
          ProgramKeyButtonText = canProgramKey ? TranslationData.PROGRAM_THE_KEYS : TranslationData.FACTORY_RESET;
          addRowData( TranslationData.HOUSE_KEY_PROGRAMMED, isProgrammed);
          addRowData( TranslationData.GLOBAL_TRANSPORT_KEY_PROGRAMMED, isProgrammed);
          addRowData( TranslationData.ENV_ID, iReader.GlobalTransportKeyEnv.ToString());
          addRowData( TranslationData.KEY_PROGRAMMED_TIME, programTime);
          return new SensorInformation(groupInfoData)
                              {
                                HeaderTitle = TranslationData.KEY_PROGRAM_INFORMATION
                              };
      }

      /// <summary>
      /// Universal credential section. Its row depends on reader support and on canProgramKey, so
      /// createProgramKeyInfoSection must run first to set that flag. EnableUnviversalCell is
      /// cleared here and set only when a toggle row is added.
      /// </summary>
      private SensorInformation createUniversalCredentialSection()
      {
          groupInfoData = new ObservableCollection<CellViewModel>();
          EnableUnviversalCell = null;
          // For a supported reader that is not a G4 programmer: a toggle when keys can be
          // programmed, a NO row when the serial matches the literal string but keys can't be
          // programmed, and a YES row otherwise.
          if (iReader.IsSupportUniversal() && !iReader.IsIotUsbSensorG4Programmer())
          {
            if(canProgramKey)
            {
            addRowSwitchData( TranslationData.SENSOR_SUPPORT_UNIVERSAL, true, editable:true);
            // Keeps the toggle row so ProgramKeyClicked can copy its IsToggled state into
            // iReader.IsSelectConfigUniversal.
            EnableUnviversalCell = groupInfoData.Last();
            }
            else if(string.Equals(iReader.Serial, "0000000000000000"))
            {
            addRowData( TranslationData.SENSOR_SUPPORT_UNIVERSAL, TranslationData.NO);
            }
            else
            {
            addRowData( TranslationData.SENSOR_ENABLE_UNIVERSAL, TranslationData.YES);
            }
          }
          else
          {
            if(iReader.IsIotUsbSensorG4Programmer())
            {
              //Clear selection rule for Universal or Standard
              iReader.IsSelectConfigUniversal = false;
            }
            addRowData( TranslationData.SENSOR_SUPPORT_UNIVERSAL, TranslationData.NO);
          }
          return new SensorInformation(groupInfoData)
                              {
                                HeaderTitle = TranslationData.UNIVERSAL_CREDENTIAL_INFORMATION
                              };
      }

      /// <summary>
      /// Operation section built from hardwareInfo, which getReaderInfo or programKey fills;
      /// without it, the section is left out. Rows whose values are 0 (range), -1 (reopen time,
      /// battery) or an empty serial are skipped.
      /// </summary>
      private SensorInformation createOperationInfoSection()
      {
          if(hardwareInfo == null)
          {
            return null;
          }
          groupInfoData = new ObservableCollection<CellViewModel>();
          if (hardwareInfo.getRange() != 0)
          {
            // A range of 30000 prints the upper-cased MAXIMUM label; any other nonzero value
            // prints with a cm suffix, so 120 gives "120cm".
            addRowData( TranslationData.SENSOR_ACTIVATION_DISTANCE, hardwareInfo.getRange() == 30000 ? TranslationData.MAXIMUM.ToUpper() : hardwareInfo.getRange().ToString() + "cm");
          }

          if (hardwareInfo.getReopenDoorTime() != -1)
          {
            // 65280 prints the user-managed label. Values below 60 use the plain value format, and
            // larger values use the minutes format with integer division: 45 gives the plain text
            // with 45, and 150 gives the minutes text with 2.
            addRowData( TranslationData.SETTING_REOPEN_DOOR, hardwareInfo.getReopenDoorTime() ==  65280 ? TranslationData.SENSOR_SETTINGS_USER_MANAGE.ToUpper() : ((hardwareInfo.getReopenDoorTime() < 60) ? String.Format(TranslationData.SETTING_REOPEN_DOOR_VALUE, hardwareInfo.getReopenDoorTime().ToString()): String.Format(TranslationData.SETTING_REOPEN_DOOR_MINUTES_VALUE, (hardwareInfo.getReopenDoorTime()/60).ToString())));
          }
          if (hardwareInfo.getBatteryLevel() != -1)
          {
              addRowData( TranslationData.BATTERY_LEVEL, hardwareInfo.getBatteryLevel().ToString());
          }
          // The push-to-open row is always added, unlike the conditional rows around it.
          addRowData( TranslationData.SENSOR_PUSH_TO_OPEN, hardwareInfo.getPushTooPen().ToString());
          // The null-conditional guards against missing device info; the serial row appears only
          // when the serial is non-empty.
          if(!string.IsNullOrEmpty(hardwareInfo.getDeviceInfo()?.GetSDeviceSerialNumber()))
          {
            addRowData( TranslationData.READER_SERIAL, hardwareInfo.getDeviceInfo().GetSDeviceSerialNumber());
          }
          return new SensorInformation(groupInfoData)
          {
            HeaderTitle = TranslationData.OPERATION_INFORMATION
          };
      }

      /// <summary>
      /// Wi-Fi security section built from the V2 Wi-Fi info. It returns null when the reader has
      /// no Wi-Fi support or no V2 info was loaded, and groupInfoData is reset even in that case.
      /// </summary>
      private SensorInformation createWifiSecureInfoSection()
      {
        groupInfoData = new ObservableCollection<CellViewModel>();
        if(!iReader.IsSupportWifi() || wifiInfo?.getWifiInfoV2() == null)
        {
          return null;
        }
        var info = wifiInfo.getWifiInfoV2();
        addRowData( TranslationData.SECURE_BOOT, info.secureBoot ? TranslationData.YES : TranslationData.NO);
        addRowData( TranslationData.FLASH_ENCRYPT, info.flashEncrypt ? TranslationData.YES : TranslationData.NO);
        return new SensorInformation(groupInfoData)
                                {
                                 HeaderTitle = TranslationData.WIFI_INFORMATION
                                };
      }

      /// <summary>
      /// Convenience overload that prints an unsigned value in decimal.
      /// </summary>
      private void addRowData(string title, uint value)
      {
        addRowData(title, value.ToString());
      }

      /// <summary>
      /// Appends one row to the current groupInfoData. By default the row is read-only, 50 high,
      /// with a title ratio of 0.5.
      /// </summary>
      private void addRowData(string title, string value, double cellHeight = 50, bool editable = false, string placeholder = null, double titleWithRatio = 0.5)
      {
        groupInfoData.Add( new CellViewModel
                {
                  Title = title,
                  Text = value,
                  CellHeight = cellHeight,
                  IsEditable = editable,
                  Placeholder = placeholder,
                  TitleWithRatio = titleWithRatio
                });
      }

      /// <summary>
      /// Switch rows use the title as their text as well and are editable by default, unlike
      /// addRowData. IsToggled carries the initial switch state.
      /// </summary>
      private void addRowSwitchData(string title, bool value, double cellHeight = 50, bool editable = true, string placeholder = null, double titleWithRatio = 0.5)
      {
        groupInfoData.Add( new CellViewModel
                {
                  Title = title,
                  Text = title,
                  CellHeight = cellHeight,
                  IsEditable = editable,
                  Placeholder = placeholder,
                  TitleWithRatio = titleWithRatio,
                  IsShowSwitch = true,
                  IsToggled = value
                });
      }

      /// <summary>
      /// Maps the Wi-Fi type code to a label: 0 is WPA2 Personal, 1 is WPA2 Enterprise, 2 is Open,
      /// and any other value is Unknown.
      /// </summary>
      private string getWifiTypeStr(int wifiType)
      {
        string str = "Unknown";
        switch(wifiType)
        {
                case 0:
                  str = "WPA2 Personal";
                  break;
                case 1:
                  str = "WPA2 Enterprise";
                  break;
                case 2:
                  str = "Open";
                  break;
        }
        return str;
      }

      /// <summary>
      /// Backed by ProgramKeyCommandProperty so bindings see changes.
      /// </summary>
      public ICommand ProgramKeyCommand
      {
        get { return (ICommand)GetValue(ProgramKeyCommandProperty); }
        set { SetValue(ProgramKeyCommandProperty, value); }
      }

      /// <summary>
      /// Handler for the program-key button. After the internet and reader checks, it builds a
      /// confirmation question, validating the typed hardware revision first when programming, then
      /// runs programKey or factoryReset depending on canProgramKey. As an async void handler, it
      /// catches everything itself: errors are logged and sent to ExceptionHandled.
      /// </summary>
      protected async void ProgramKeyClicked(Object sender, EventArgs e)
      {
        try
        {
          if(!await App.CheckInternet())
          {
            await Toast.Error(errorCode: 403,
                         debugLabel: TranslationData.ERROR,
                              text: TranslationData.ERROR_NO_INTERNET,
                             cache: true,
                             close: true,
                              time: 2);
            return;
          }
          if(iReader != null)
          {
            // The default question depends on the mode. Below, it is formatted with the reader
            // name, unless the revision-specific text replaces it.
            string question = canProgramKey ?
                                TranslationData.CONFIRM_LOAD_TRANSPORT_KEY : TranslationData.CONFIRM_FACTORY_RESET;
            // The revision check applies only when keys are being programmed and the revision cell
            // exists; factory reset skips it.
            if(canProgramKey && HarwareRevisonCell != null)
            {
              var revString = HarwareRevisonCell.Text?.Trim();
              if(revString.IsNullOrEmpty())
              {
                await Toast.Error(errorCode: 109,
                             debugLabel: TranslationData.ERROR,
                                  text: TranslationData.SENSOR_HARDWARE_REVISION_DATA_ERROR,
                                 cache: true,
                                 close: true,
                                  time: 2);
                // An empty entry is reset to 0.0.0 so the cell shows the expected format, and the
                // click ends without asking for confirmation.
                HarwareRevisonCell.Text = "0.0.0";
                return;
              }
              try
              {
                var splitRev = revString.Split('.');
                if (splitRev.Length != 3)
                {
                  await Toast.Error(errorCode: 109,
                               debugLabel: TranslationData.ERROR,
                                    text: TranslationData.SENSOR_HARDWARE_REVISION_DATA_ERROR,
                                   cache: true,
                                   close: true,
                                    time: 2);
                  return;
                }
                var hardwareRevision = new Cyrodor.ZalleRix.CardSimLib.Proto.SensorVersion.HardwareRevision();
                var major = splitRev[0].ToInt();
                var minor = splitRev[1].ToInt();
                var build = splitRev[2].ToInt();
                // Major and minor must fall in 0–255 and build in 0–65535. "1.2.300" passes;
                // "256.0.0" shows the out-of-range toast.
                if (major < 0 || major > 255 || minor < 0 || minor > 255 || build < 0 || build > 65535)
                {
                  await Toast.Error(errorCode: 109,
                               debugLabel: TranslationData.ERROR,
                                    text: TranslationData.SENSOR_HARDWARE_REVISION_DATA_OUT_OF_RANGE_ERROR,
                                   cache: true,
                                   close: true,
                                    time: 2);
                  return;
                }
                hardwareRevision.Version = new Cyrodor.ZalleRix.CardSimLib.Proto.SensorVersion.Version();
                hardwareRevision.Version.Major = (uint)major;
                hardwareRevision.Version.Minor = (uint)minor;
                hardwareRevision.Version.buildNumber = (uint)build;

                // The parsed revision is stored on the reader before the confirm dialog, so it
                // stays set even if the user then declines.
                iReader.hardwareRevision = hardwareRevision;
              }
              catch(Exception)
              {
                await Toast.Error(errorCode: 109,
                             debugLabel: TranslationData.ERROR,
                                  text: TranslationData.SENSOR_HARDWARE_REVISION_DATA_ERROR,
                                 cache: true,
                                 close: true,
                                  time: 2);
                return;
              }

              // The question shows the trimmed text the user typed, not the parsed numbers.
              question = string.Format(TranslationData.CONFIRM_LOAD_TRANSPORT_KEY_WITH_HARDWARE_REVISION, iReader.Name, revString);
            }
            else
            {
              question = string.Format(question, iReader.Name);
            }
            // When a universal toggle row exists, its state decides IsSelectConfigUniversal for
            // the upcoming operation.
            if(EnableUnviversalCell != null)
            {
              iReader.IsSelectConfigUniversal = EnableUnviversalCell.IsToggled;
            }
            string title = canProgramKey ? TranslationData.PROGRAM_KEYS_TITLE : TranslationData.FACTORY_RESET_TITLE;
            // Declining returns before any packet is sent.
            if(!await Loading.ConfirmAsync(question, title, TranslationData.CONFIRM_YES, TranslationData.CONFIRM_NO, true, false, false, true, "ic_question_mark.png", null))
            {
              return;
            }
            if(canProgramKey)
            {
              await programKey(iReader);
            }
            else
            {
              await factoryReset(iReader);
            }
          }
          else
          {
            await Toast.Error(errorCode: 202,
                         debugLabel: TranslationData.ERROR,
                              text: TranslationData.DB_SELECT_ERROR,
                             cache: true,
                             close: true,
                              time: 1);
          }
        }
        catch (Exception ex)
        {
          Cyteno.Core.Services.Log.Exception(TAG, "ProgramKey() exception", ex);
          await ExceptionHandled(ex, false);
        }
      }

      /// <summary>
      /// Resets the reader over the sensor link inside a timed, cancellable loading screen. It then
      /// writes the factory key code to the reader record and the database and requests a
      /// configuration download. Key-programmer readers are refused with a warning before anything
      /// is sent. Errors, including the timeout, are logged and passed to ExceptionHandled, and
      /// config mode is cleared on every exit.
      /// </summary>
      private async Task factoryReset(Reader reader)
      {
          CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
          time = 0;
          if(reader.IsKeyProgrammerType())
          {
            // The warning's task is kept but not awaited; the method returns right after showing
            // it.
            var isConfirm = Toast.Warning(errorCode: 109,
                              debugLabel: TranslationData.ERROR,
                                   text: TranslationData.SENSOR_FACTORY_RESET_PROGRAMMER_ERROR,
                                  cache: true,
                                  close: true,
                                   time: 2);
            return;
          }
          // The overall timeout starts only after the programmer check. The same source feeds the
          // loading screen's cancel action.
          cancellationTokenSource.CancelAfter((int)ReaderExtensions.ConfigProcessingTimeMax);
          try
          {
              Reader connectedReader = await Loading.DoInLoadingTextAsync(
                                                          async arg =>
                                                          {
                                                            try
                                                            {
                                                              var token = arg?.cancellationToken ?? default(CancellationToken);
                                                              var tokenSource = arg?.cancellationTokenSource;
                                                              // When version data from the earlier connection is
                                                              // present, the reset is a two-step nonce exchange: a
                                                              // config packet activates a nonce, then the factory
                                                              // reset command is sent as a second packet.
                                                              if (sensorVersion != null)
                                                              {
                                                                var nonce = await Loading.DoInLoadingTextAsync(SensorConfigurationUtil.getConfigPacket(reader, contactlessConfigRequestType, currentCommandType, token),
                                                                  arg: new LoadingTextEventArg()
                                                                  {
                                                                    cancellationToken = token
                                                                  });
                                                                token.ThrowIfCancellationRequested();
                                                                // The first response is not used further; the second
                                                                // ActivateNonce result becomes the loading task's
                                                                // result.
                                                                var firstResponse = await SensorTransportRequest.ActivateNonce(reader, nonce, tokenSource, null);
                                                                token.ThrowIfCancellationRequested();

                                                                var packet_2 = await Loading.DoInLoadingTextAsync(
                                                                  SensorConfigurationUtil.getFactoryResetCommand(reader, token),
                                                                  arg: new LoadingTextEventArg()
                                                                  {
                                                                    cancellationToken = token
                                                                  });
                                                                token.ThrowIfCancellationRequested();
                                                                return await SensorTransportRequest.ActivateNonce(reader, packet_2, tokenSource, false);
                                                              }
                                                              else
                                                              {
                                                                // Without version data, the method waits the program
                                                                // delay (in seconds), generates the packet locally
                                                                // and sends it as one configuration request.
                                                                long delay = await MnemonicAKA.getProgramDelay();
                                                                token.ThrowIfCancellationRequested();
                                                                if(delay > 0)
                                                                {
                                                                  // Cancellation is checked once this wait ends.
                                                                  await Task.Delay(TimeSpan.FromSeconds(delay));
                                                                  token.ThrowIfCancellationRequested();
                                                                }
                                                                byte[] packet = await SensorConfigurationUtil.generateReaderFactoryResetPacket(reader,
                                                                  null);
                                                                token.ThrowIfCancellationRequested();
                                                                return await SensorTransportRequest.RequestSensorConfiguration(reader, tokenSource, packet: packet);
                                                              }
                                                            }
                                                            catch(Exception e)
                                                            {
                                                              Cyteno.Core.Services.Log.Exception(TAG, "factoryReset() nested exceptions", e);
                                                              throw e;
                                                            }
                                                            finally
                                                            {
                                                              // Leaving config mode here covers a nested failure
                                                              // before the outer code runs.
                                                              Loading.Instance.IsOnConfigMode(false);
                                                            }
                                                          },
                                                          arg: new LoadingTextEventArg()
                                                          {
                                                            text = TranslationData.FACTORY_RESETTING,
                                                            cancelAction = cancellationTokenSource.Cancel,
                                                            cancellationToken = cancellationTokenSource.Token
                                                          });
                 
              // Throws if the timeout or cancel fired, even when the loading task returned, so the
              // reader record is not updated after a cancelled reset.
              cancellationTokenSource.Token.ThrowIfCancellationRequested();
              Loading.Instance.IsOnConfigMode(false);
              await Toast.Remove();
              // A null result skips all record updates and the success toast.
              if(connectedReader != null)
              {
                // Marks the reader with the factory key code, then writes it to the reader and
                // saves it to the database, in that order.
                reader.identifierProgramKeyCode = Constant.FACTORY_KEY_CODE;
                await Loading.DoOnLoadingText(
                          reader.writeFactoryReset(),
                          TranslationData.KEY_PROGRAM_UPDATE_INDENTIFIER);
                await Loading.DoOnLoadingText(DatabaseUtil.updateReader(reader), TranslationData.KEY_PROGRAM_UPDATE_INDENTIFIER);
                await ReaderSessionHelper.RequestConfigurationDownload(reader);
                await Toast.Success(TranslationData.CONFIRM_SUCCESS, TranslationData.FACTORY_RESET_SUCCESS, "connectedReader.factoryProgram");
                await Task.Delay(TimeSpan.FromMilliseconds(1000));
                Loading.Instance.IsOnConfigMode(false);
                // Opens the config screen with iReader rather than the reader argument;
                // ProgramKeyClicked passes iReader, so both are the same object.
                await ReaduploadHelper.OpenWithConfigSensor(iReader);
              }
          }
          catch (Exception e)
          {
            Cyteno.Core.Services.Log.Exception(TAG, "factoryProgram exception", e);
            await ExceptionHandled(e);
          }
          finally
          {
            Loading.Instance.IsOnConfigMode(false);
          }
      }
      /// <summary>
      /// Programs keys into the sensor inside a timed loading screen. The path taken depends on
      /// whether version data is known, on the contactless request type, and on whether the sensor
      /// already reports keys as programmed. User refusals become OperationCanceledException, which
      /// doExceptionHandled skips. On success, the reader record gets the transport key code and is
      /// saved, and the config screen opens.
      /// </summary>
      private async Task programKey(Reader reader)
      {
        try
        {
            int CONFIG_TIMEOUT = (int)ReaderExtensions.ConfigProcessingTimeMax;
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            // ConfigProcessingTimeMax bounds the whole operation; when it fires, the token check
            // after the loading task throws.
            cancellationTokenSource.CancelAfter(CONFIG_TIMEOUT);

            time = 0;

            Reader connectedReader = await Loading.DoInLoadingTextAsync(
                                  async arg =>
                                  {
                                    try
                                    {
                                      var token = arg?.cancellationToken ?? default(CancellationToken);
                                      var tokenSource = arg?.cancellationTokenSource;

                                      if (sensorVersion != null)
                                      {
                                        // The fourth character of the identifier's binary string
                                        // is the programmed flag. If the string were "00010000",
                                        // status[3] would be '1' and isProgrammed would be true.
                                        byte[] industry = sensorVersion?.Identifier?.ToArray();
                                        string status = industry.toUInt().toBinaryString(8);
                                        string programStatus = ("" + status?[3]);
                                        bool isProgrammed = programStatus.ToInt() != 0;
                                        StringBuilder builder = new StringBuilder();
                                        // Any non-force request type fills the builder with a
                                        // question about the failed contactless config. For the
                                        // force type, the builder is filled only when keys are
                                        // already programmed.
                                        if (contactlessConfigRequestType != ConstsRequest.SET_SENSOR_FORCE_TYPE)
                                        {
                                          builder.Append(TranslationData.CONTACTLESS_CONFIG_FAILED_QUESTION
                                            .Replace("{0}", iReader.getDebugLabel())
                                            .Replace("{1}", EventTypeUtil.getDebugLabel(currentCommandType)));
                                        }
                                        else
                                        {
                                          if(isProgrammed)
                                          {
                                            builder.Append(TranslationData.PROGRAM_KEY_HAVE_BEEN_PROGRAMMED);
                                          }
                                        }
                                        // Direct path, taken only for the force type on an
                                        // unprogrammed sensor: activate a nonce, build the house
                                        // key command from the first response and send it, then
                                        // pause 500 ms before returning the response.
                                        if (!isProgrammed && builder.Length == 0)
                                        {
                                          var nonce = await Loading.DoInLoadingTextAsync(SensorConfigurationUtil.getConfigPacket(reader, contactlessConfigRequestType, currentCommandType, token),
                                            arg: new LoadingTextEventArg()
                                            {
                                              cancellationToken = token
                                            });
                                          var firstResponse = await SensorTransportRequest.ActivateNonce(reader, nonce, tokenSource, true);
                                          byte[] packet = await Loading.DoInLoadingTextAsync(
                                            SensorConfigurationUtil.getHousekeyCommand(reader, firstResponse),
                                            arg: new LoadingTextEventArg()
                                            {
                                              cancellationToken = token
                                            });
                                          token.ThrowIfCancellationRequested();

                                          var response = await SensorTransportRequest.ActivateNonce(reader, packet, tokenSource, false);
                                          await Task.Delay(500);
                                          return response;
                                        }
                                        else
                                        {
                                          // The popup asks whether to go on; any choice but the
                                          // normal button cancels the whole operation.
                                          if(builder.Length > 0)
                                          {
                                            ReaderConfigurationFlow readConfigFlow = await PopupNavigationExtension.PushModalAsyncWithPopupResult(new GeneralPopup(Loading.PopupHandle, new PopupMessage() 
                                                                                                                    {
                                                                                                                      Title = TranslationData.PROGRAM_KEY_HAVE_BEEN_PROGRAMMED_TITLE,
                                                                                                                      Message = builder.ToString(),
                                                                                                                      Image = ImageConst.warning
                                                                                                                    })
                                                                                                         {
                                                                                                            FirstButtonMessage = new PopupButtonMessage() {
                                                                                                                messageId = (int)PopupButtonMessageId.NORMAL_FUNCTION_BUTTON,
                                                                                                                buttonMessage = TranslationData.CONFIRM_YES,
                                                                                                                clickedBackgroundColor = ColorConstants.confirmedButtonColor
                                                                                                              },
                                                                                                            ThirdButtonMessage = new PopupButtonMessage() {
                                                                                                                messageId = (int)PopupButtonMessageId.EXCEPTION_CANCEL_BUTTON,
                                                                                                                buttonMessage = TranslationData.CONFIRM_NO,
                                                                                                                clickedBackgroundColor = ColorConstants.cancelButtonColor
                                                                                                              }
                                                                                                       });
                                            if (readConfigFlow?.Function != ReaderConfigurationFunction.NORMAL_BUTTON)
                                            {
                                              throw new OperationCanceledException();
                                            }
                                          }
                                          // Even after a yes, an already programmed sensor with a
                                          // non-force request type is not reprogrammed.
                                          if(isProgrammed && contactlessConfigRequestType != ConstsRequest.SET_SENSOR_FORCE_TYPE)
                                          {
                                            throw new OperationCanceledException();
                                          }
                                          // The delay task runs unawaited with a fresh token.
                                          // After delay seconds it updates the loading title, and
                                          // any error inside it is swallowed.
                                          long delay = await MnemonicAKA.getProgramDelay();
                                          token.ThrowIfCancellationRequested();
                                          if(delay > 0)
                                          {
                                            _ = Loading.DoInLoadingTextAsync(async (delayArg) =>
                                            {
                                              try
                                              {
                                                var delayToken = delayArg?.cancellationToken ?? default(CancellationToken);
                                                await Task.Delay(TimeSpan.FromSeconds(delay), delayToken);
                                                delayToken.ThrowIfCancellationRequested();
                                                await Loading.UpdateLoadingTitle(TranslationData.CONFIG_UNIVERSAL_PROCESS, false);
                                              }
                                              catch(Exception){}
                                              return true;
                                            },
                                            arg: new LoadingTextEventArg()
                                            {
                                              cancellationToken = new CancellationToken()
                                            });
                                          }

                                          await Loading.LoadingShow(TranslationData.CONFIG_UNIVERSAL_PROCESS,
                                                                    forceProgress: true,
                                                                    cancelAction: tokenSource.Cancel);

                                          // The force type, or a reader whose universal and
                                          // standard settings match, keeps the contactless request
                                          // type; otherwise the Bluetooth type is used.
                                          byte[] packet = await SensorConfigurationUtil.generateReaderConfigPacket(reader,
                                            ((contactlessConfigRequestType == ConstsRequest.SET_SENSOR_FORCE_TYPE) || iReader.isSameUniversalCredentialStandard()) ? contactlessConfigRequestType : ConstsRequest.SET_SENSOR_BLUETOOTH_TYPE,
                                            Tags.TagServerForceUpdateAuthentication);
                                          token.ThrowIfCancellationRequested();
                                          var response = await SensorTransportRequest.RequestSensorConfiguration(reader, tokenSource, packet: packet);
                                          token.ThrowIfCancellationRequested();
                                          await Loading.UpdateLoadingTitle(TranslationData.CONFIG_WIFI_MAC_ADDRESS_PROCESS, forceProgress: true);
                                          await Task.Delay(1000);

                                          // Unawaited watcher: it loops on WifiUtil until the wait
                                          // is cancelled or returns a MAC result. On a result, it
                                          // marks macConfigured, shows a toast and restores the
                                          // loading text. Either way, if a token source was
                                          // provided, it is cancelled five seconds after the loop
                                          // ends.
                                          _ = Loading.DoInLoadingTextAsync(async (macArg) =>
                                          {
                                            var isSuccess = true;
                                            try
                                            {
                                              while(true)
                                              {
                                                var limitMacResultDisplay = await WifiUtil.LoopWaitingValidMacAddress(macArg, waitingOnlyMacAddress:true);
                                                if(limitMacResultDisplay.isCancel)
                                                {
                                                  isSuccess = false;
                                                  break;
                                                }
                                                else
                                                {
                                                  var result = limitMacResultDisplay.result;
                                                  if(result != null)
                                                  {
                                                    macConfigured = true;
                                                    await Toast.Success(TranslationData.SUCCESS,
                                                                        TranslationData.CONFIG_WIFI_MAC_ADDRESS_SUCCESS,
                                                                        result.getDebugLabel());
                                                    await Loading.LoadingShow(TranslationData.CONFIG_UNIVERSAL_PROCESS,
                                                                              forceProgress: true,
                                                                              cancelAction: tokenSource.Cancel);
                                                    await Loading.UpdateLoadingTitle(TranslationData.CONFIG_UNIVERSAL_PROCESS, forceProgress: true);
                                                    break;
                                                  }
                                                }
                                              }
                                            }
                                            catch(Exception e)
                                            {
                                              Cyteno.Core.Services.Log.Exception("Liaison", "programKey.loopWaitingValidMacAddress() ex", e);
                                              isSuccess = false;
                                            }
                                            string cancelReason = isSuccess ? "finish programKey.loopWaitingValidMacAddress()" : "error programKey.loopWaitingValidMacAddress()";
                                            Cyteno.Core.Services.Log.Debug(TAG, "programKey.loopWaitingValidMacAddress(), cancelReason: " + cancelReason);
                                            tokenSource?.CancelAfter(5000);
                                            return true;
                                          },
                                          arg: new LoadingTextEventArg()
                                          {
                                            cancellationToken = new CancellationToken()
                                          });

                                          token.ThrowIfCancellationRequested();
                                          // The response is returned without waiting for the MAC
                                          // watcher.
                                          return response;
                                        }
                                      }
                                      else
                                      {
                                        // Without version data, only the force type can proceed;
                                        // other types cancel with the contactless failure message.
                                        if (contactlessConfigRequestType != ConstsRequest.SET_SENSOR_FORCE_TYPE)
                                        {
                                          throw new OperationCanceledException(TranslationData.CONTACTLESS_CONFIG_FAILED_MESSAGE);
                                        }
                                        var reponse = await Loading.DoInLoadingTextAsync(
                                          async (connectArg) =>
                                          {
                                            // Connects first so the version and hardware fields
                                            // are refreshed before the config packet is built.
                                            var connectSensor = await SensorTransportRequest.ConnectSensor(IsAdmin, reader, lfContext, tokenSource);
                                            token.ThrowIfCancellationRequested();
                                            return connectSensor;
                                          },
                                          arg: new LoadingTextEventArg()
                                          {
                                            text = TranslationData.FETCH_SENSOR_FROM_SERVER,
                                            cancelAction = tokenSource.Cancel,
                                            cancellationToken = token
                                          });
                                        if(reponse?.isSuccess ?? false)
                                        {
                                            // Copies from iReader rather than the reader argument;
                                            // ProgramKeyClicked passes iReader, so both are the
                                            // same object.
                                            wifiInfo = iReader.WifiInfoData;
                                            sensorVersion = iReader.SensorVersion;
                                            sensorOperationInfo = iReader.SensorOperationInfo;
                                            samDetail = iReader.SamDetail;
                                            hardwareInfo = iReader.HardwareInfo;
                                        }
                                        else
                                        {
                                          // A failed connect cancels the operation instead of
                                          // sending a packet.
                                          throw new OperationCanceledException(TranslationData.OPERATION_CANCELLED);
                                        }

                                        long delay = await MnemonicAKA.getProgramDelay();
                                        if(delay > 0)
                                        {
                                          _ = Loading.DoInLoadingTextAsync(async (delayArg) =>
                                          {
                                            try
                                            {
                                              var delayToken = delayArg?.cancellationToken ?? default(CancellationToken);
                                              await Task.Delay(TimeSpan.FromSeconds(delay), delayToken);
                                              delayToken.ThrowIfCancellationRequested();
                                              await Loading.UpdateLoadingTitle(TranslationData.CONFIG_UNIVERSAL_PROCESS);
                                            }
                                            catch(Exception){}
                                            return true;
                                          },
                                          arg: new LoadingTextEventArg()
                                          {
                                            cancellationToken = new CancellationToken()
                                          });
                                        }

                                        await Loading.LoadingShow(TranslationData.CONFIG_UNIVERSAL_PROCESS,
                                                                  cancelAction: tokenSource.Cancel);
                                        // This path passes currentCommandType as the third
                                        // argument, where the version-known path passes
                                        // Tags.TagServerForceUpdateAuthentication.
                                        byte[] packet = await SensorConfigurationUtil.generateReaderConfigPacket(reader, contactlessConfigRequestType, currentCommandType);
                                        token.ThrowIfCancellationRequested();
                                        var response = await SensorTransportRequest.RequestSensorConfiguration(reader, tokenSource, packet: packet);
                                        token.ThrowIfCancellationRequested();
                                        return response;
                                      }
                                    }
                                    catch(Exception e)
                                    {
                                      // Resets the time counter and rethrows, so the outer catch
                                      // logs and reports the failure.
                                      Cyteno.Core.Services.Log.Exception(TAG, "programKey() nested exceptions", e);
                                      time = 0;
                                      throw e;
                                    }
                                    finally
                                    {
                                      // Runs on success and failure alike, marking force
                                      // processing as finished and leaving config mode.
                                      forceProcessingFinished = true;
                                      Loading.Instance.IsOnConfigMode(false);
                                    }
                                  },
                                  arg: new LoadingTextEventArg()
                                    {
                                      text = TranslationData.KEY_UPDATING,
                                      cancelAction = cancellationTokenSource.Cancel,
                                      cancellationToken = cancellationTokenSource.Token
                                    });

              // Clears the MAC flag as soon as the loading task returns, even though the MAC
              // watcher may still be running.
              macConfigured = false;
              // A timeout or cancel throws here, so the record updates below are skipped.
              cancellationTokenSource.Token.ThrowIfCancellationRequested();
              Loading.Instance.IsOnConfigMode(false);
              time = 0;

              await Toast.Remove();
              if(connectedReader != null)
              {
                // Records the transport key code, writes it to the reader and the database, then
                // requests a configuration download.
                reader.identifierProgramKeyCode = Constant.TRANSPORT_KEY_CODE;
                await Loading.DoInLoadingTextAsync(reader.writeKeyProgrammer());
                await Loading.DoInLoadingTextAsync(DatabaseUtil.updateReader(reader), TranslationData.KEY_PROGRAM_UPDATE_INDENTIFIER);
                await ReaderSessionHelper.RequestConfigurationDownload(reader);
                await Toast.Success(TranslationData.CONFIRM_SUCCESS, TranslationData.PROGRAM_KEYS_SUCCESS, "connectedReader.factoryProgram");
                await Task.Delay(TimeSpan.FromMilliseconds(1000));
                Loading.Instance.IsOnConfigMode(false);
                await ReaduploadHelper.OpenWithConfigSensor(iReader);
              }
        }
        catch (Exception e)
        {
          Cyteno.Core.Services.Log.Exception(TAG, "programKey() exception", e);
          await ExceptionHandled(e, false);
        }
        finally
        {
          Loading.Instance.IsOnConfigMode(false);
        }
      }



      /// <summary>
      /// Cancellations, including TaskCanceledException and the OperationCanceledException thrown
      /// for user refusals, return false without calling the base handler. All other errors go to
      /// base.doExceptionHandled.
      /// </summary>
      protected override  async Task<bool> doExceptionHandled(Exception error)
      {
        if(error is OperationCanceledException)
        {
          return false;
        }
        return await base.doExceptionHandled(error);
      }
    }
}
