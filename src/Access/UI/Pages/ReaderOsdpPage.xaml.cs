/*
 * Builds a settings page that shows a reader's OSDP settings (device address, serial baud rate,
 * SCBK state and secure-channel option) and offers commands to push OSDP configuration to the
 * reader. The constructor builds the cells read-only from the passed OSDPConf and hides the secure
 * and submit sections. Each time the page appears, getInfo reads the same OSDPConf again and
 * decides which sections and cells to show. Copy, load and save commands move OSDP data through
 * the clipboard encrypted with the session key. Load, save and the custom-config cell all end in a
 * configurator call run through processTask that sends configuration and reboots the reader.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using Draritia.Core.UI.Utils;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using static com.cyrodor.Access.UI.Events;
using static AccessUtilities.TaskRunner;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Xamarin.Essentials;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.access.Motion;
using System.Collections.Generic;
using com.cyrodor.Access.BL.Models;
using Newtonsoft.Json.Linq;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller;

namespace com.cyrodor.Access.UI.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReaderOsdpPage : BaseServicePage
    {
        /// <summary>
        /// Bindable title text, set once in the constructor to the OSDP config caption.
        /// </summary>
        public static readonly BindableProperty PageTitleProperty = BindableProperty.Create(nameof(PageTitle), typeof(string), typeof(ReaderOsdpPage)); 
        public string PageTitle { 
            get => GetValue(PageTitleProperty) as string; 
            set => SetValue(PageTitleProperty, value); 
        }

        /// <summary>
        /// Raises change notification on every set, even when the value is unchanged, so bindings
        /// refresh.
        /// </summary>
        public bool IsAdvanceUser { 
            get => isAdvanceUser; 
            set {
                isAdvanceUser = value;
                OnPropertyChanged(nameof(IsAdvanceUser));
            }
        }

        public ReaderOsdpPage(Reader reader, OSDPConf oSDPConf)
            :base(reader)
        {
            InitializeComponent();

            // The copy and apply cells start out detached and are attached in getInfo only for
            // advanced users.
            submit_section.Remove(copy_osdp_cell);
            submit_section.Remove(apply_osdp_cell);

            // Developer status, as reported by UtilsHelper, is what counts as an advanced user
            // here.
            IsAdvanceUser = UtilsHelper.IsDeveloper();
            
            iReader = reader;

            iOSDPConf = oSDPConf;

            PageTitle = TranslationData.SENSOR_SERVICE_OSDP_CONFIG_TEXT;

            // The custom OSDP cell runs sendCustomOSDPConfig through Bound, so the async work goes
            // through the page's command wrapper.
            TextCell configOsdpCell = Draritia.Core.UI.Utils.UI.TextCell("reader.service.send.custom.osdp.cell", TranslationData.SENSOR_SERVICE_SEND_CUSTOM_OSDP, null, null);
            configOsdpCell.Command = new Command(Bound(async ()=> {
                await sendCustomOSDPConfig();
            }));

            configOsdpCell.TextColor = Themes.Theme.ColorReaderServiceCell;
            if (null != iReader)
            {
                // HidR-module readers get the custom-config cell; any other reader loses the whole
                // specific section. With a null reader, neither branch runs and the section stays.
                if (iReader.IsHidRModule())
                {
                    specific_section.Add(configOsdpCell);
                }
                else
                {
                    tab_root.Remove(specific_section);
                }
            }

            // The device ID is display-only; getInfo later fills it with the configured address or
            // "0".
            iDeviceIDCell = Draritia.Core.UI.Utils.UI.EntryCell("reader.osdp.page.device.id.cell", TranslationData.DEVICE_ID, "0", null, null);
            iDeviceIDCell.IsEnabled = false;
            tab_section.Add(iDeviceIDCell);

            // A missing config or missing speed gives 0, which the check at the end of the
            // constructor replaces with the default baud rate.
            int defSerialSpeed = iOSDPConf?.serialSpeed ?? 0;

            iSerialBaudratePicker = Draritia.Core.UI.Utils.UI.Picker<GenericPicker<int>>("reader.osdp.page.serial.baudrate.picker", string.Empty, null, 0, null, "Picker.For.Reader.Param");
            // Writes the chosen baud rate back into the shared OSDPConf object, so other holders
            // of that object see the change.
            iSerialBaudratePicker.SelectedIndexChanged += BoundSync(async (sender, e)=>{
                if (null != iOSDPConf) {
                    iOSDPConf.serialSpeed = iSerialBaudratePicker.GetSourceSelected();
                }
            });

            var baudrateSource = UtilsHelper.GetBaudrateSupportValues();
            
            // Each supported baud rate is shown as its plain integer text, for example 9600 as
            // "9600".
            iSerialBaudratePicker.SetSources(baudrateSource, p=> {
                return p.ToString();
            });
            iSerialBaudrateCell = Draritia.Core.UI.Utils.UI.PickerCell("reader.osdp.page.serial.baudrate.cell", TranslationData.SENSOR_OSDP_PAGE_SERIAL_BAUDRATE, iSerialBaudratePicker, "Picker.For.Reader.Param");

            if (Device.RuntimePlatform == Device.Android) {
                iSerialBaudrateCell.Padding = UtilsHelper.ANDROID_PADDING_CELL;
            }
            
            // Both picker and cell are disabled, so the baud rate is shown but not editable.
            iSerialBaudratePicker.IsEnabled = false;
            iSerialBaudrateCell.IsEnabled = false;
            // G4 IoT USB sensors show neither the baud rate nor the SCBK rows.
            if (!iReader.IsIotUsbSensorG4()) {
                tab_section.Add(iSerialBaudrateCell);
            }

            iSCBKCell = Draritia.Core.UI.Utils.UI.EntryCell("reader.osdp.page.scbk.cell", TranslationData.SENSOR_OSDP_PAGE_SCBK, TranslationData.SENSOR_OSDP_PAGE_SCBK_DEFAULT, null, null);
            iSCBKCell.IsEnabled = false;
            if (!iReader.IsIotUsbSensorG4()) {
                tab_section.Add(iSCBKCell);
            }

            // Secure and submit sections start hidden; getInfo adds them back when the SCBK is
            // configured.
            tryRemoveSecureSection();

            // For example, serialSpeed 38400 selects 38400; 0 or no config selects
            // DEFAULT_SERIAL_BAUDRATE.
            if (defSerialSpeed > 0) {
                iSerialBaudratePicker.SetSourceSelected(defSerialSpeed);
            } else {
                iSerialBaudratePicker.SetSourceSelected(DEFAULT_SERIAL_BAUDRATE);
            }
        }

        /// <summary>
        /// Removes the secure and submit sections only if present, so repeated calls do nothing
        /// extra.
        /// </summary>
        private void tryRemoveSecureSection() {
            if (tab_root.Contains(secure_section)) {
                tab_root.Remove(secure_section);
            }

            if (tab_root.Contains(submit_section)) {
                tab_root.Remove(submit_section);
            }
        }

        /// <summary>
        /// Runs a button action only when the sender is a ButtonState, and passes the button's
        /// EndClicked call to RunAndHandleError as its third argument. Any other sender skips the
        /// action.
        /// </summary>
        private async Task doCommandWrapper(object sender, Func<Task> doDelegate) {
            var button = sender as ButtonState;
            if (null == button) {
                return;
            }

            await RunAndHandleError(doDelegate, null, async ()=> {
                button.EndClicked();
            });
        }

        /// <summary>
        /// Each get of this property returns a new Command instance.
        /// </summary>
        public ICommand CopyOsdpCommand => new Command(async (sender)=> {

            await doCommandWrapper(sender, async ()=> {
                // With no OSDP data in the reader's config, it warns and returns without touching
                // the clipboard.
                if (null == iReader.OneConfigData?.Osdp) {
                    await Toast.Warning(TranslationData.WARNING, TranslationData.OSDP_DOES_NOT_EXIST);
                    return;
                }

                // An empty built config counts as invalid data and is not copied.
                var osdpConfig = await Session.Instance().buildOsdpConfig(iReader);
                if (string.IsNullOrEmpty(osdpConfig)) {
                    await Toast.Warning(TranslationData.WARNING, TranslationData.OSDP_DATA_INVALID);
                    return;
                }

                //clipboard
                await Clipboard.SetTextAsync(Account.EncryptBySessionKey(osdpConfig));
                await Toast.Success(TranslationData.SUCCESS, TranslationData.COPY_OSDP_DATA_SUCCESS);
            });
        });

        /// <summary>
        /// Takes clipboard text, lets the user confirm or edit it in a prompt, then decrypts it
        /// with the session key.
        /// </summary>
        public ICommand LoadOsdpCommand => new Command(async (sender)=> {

            await doCommandWrapper(sender, async ()=> {
                var clipboard = await Clipboard.GetTextAsync();
                var strOsdp = await Loading.PromtAsync(TranslationData.OSDP_DATA, clipboard, TranslationData.OK, TranslationData.CANCEL);
                // An empty prompt result, such as cancel, ends the command silently.
                if (string.IsNullOrEmpty(strOsdp)) { return; }
                var osdpValid = Account.DecryptBySessionKey(strOsdp);
                // Text that decrypts to empty is rejected with a warning before anything reaches
                // the reader.
                if (string.IsNullOrEmpty(osdpValid)) {
                    await Toast.Warning(TranslationData.WARNING, TranslationData.OSDP_DATA_INVALID);
                    return;
                }

                // The decrypted data becomes the reader's CLI command. Only a non-empty command is
                // sent, and that send also reboots the reader.
                this.iReader.CLICommand = PelririoConfigurator.buildOsdpConfigForUpdate(osdpValid);

                if (!string.IsNullOrEmpty(iReader.CLICommand)) {
                    await processTask(sessionId => PelririoConfigurator.Instance.sendCLICommandAndReboot(iReader, onConfigStateHandle, sessionId));
                } else {
                    await Toast.Warning(TranslationData.WARNING, TranslationData.NO_DATA_TO_UPDATE);
                }
            });
                
        });

        /// <summary>
        /// Runs the same prompt, decrypt, CLI-build and send-and-reboot steps as LoadOsdpCommand.
        /// </summary>
        public ICommand SaveOsdpCommand => new Command(async (sender)=> {

            await doCommandWrapper(sender, async ()=> {
                var clipboard = await Clipboard.GetTextAsync();
                var strOsdp = await Loading.PromtAsync(TranslationData.OSDP_DATA, clipboard, TranslationData.OK, TranslationData.CANCEL);
                if (string.IsNullOrEmpty(strOsdp)) { return; }
                var osdpValid = Account.DecryptBySessionKey(strOsdp);
                if (string.IsNullOrEmpty(osdpValid)) {
                    await Toast.Warning(TranslationData.WARNING, TranslationData.OSDP_DATA_INVALID);
                    return;
                }

                this.iReader.CLICommand = PelririoConfigurator.buildOsdpConfigForUpdate(osdpValid);

                if (!string.IsNullOrEmpty(iReader.CLICommand)) {
                    await processTask(sessionId => PelririoConfigurator.Instance.sendCLICommandAndReboot(iReader, onConfigStateHandle, sessionId));
                } else {
                    await Toast.Warning(TranslationData.WARNING, TranslationData.NO_DATA_TO_UPDATE);
                }
            });
        });

        /// <summary>
        /// getInfo runs after the base appearing logic on every appearance. Its exceptions go to
        /// ExceptionHandled with false instead of escaping.
        /// </summary>
        protected override async Task doAppearing() {
            await base.doAppearing();

            try {
                getInfo();
            } catch (Exception e) {
                await ExceptionHandled(e, false);
            }
        }

        /// <summary>
        /// Public entry to the page's protected exception handler, returning its result unchanged.
        /// </summary>
        public async Task<bool> DoExceptionHandled(Exception error) {
            return await this.doExceptionHandled(error);
        }

        public override void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage) {

            // Marks the page as a pushed detail page with a back button, not a root page.
            customNavigationPage.IsDetailsRootPage = false;
            NavigationPage.SetHasBackButton(customNavigationPage, true);
        }

        /// <summary>
        /// Closes the page by popping the modal navigation stack, run through Handling and Async.
        /// </summary>
        public void CancelClicked(object sender, EventArgs e) {

            Handling(Async(async ()=> {
                await Navigation.PopModalAsync();
            }));
        }

        /// <summary>
        /// Wraps the reader in a new PelririoOsdpConfig and sends it with a reboot.
        /// onConfigStateHandle receives state updates and processTask supplies the session id.
        /// </summary>
        private async Task sendCustomOSDPConfig() {
            await this.processTask(sessionId => PelririoConfigurator.Instance.sendPelririoCommandAndReboot(this.iReader, new PelririoOsdpConfig(iReader), onConfigStateHandle, sessionId));
        }

        private void getInfo() {
            if (null != this.iReader) {
                if (null != iOSDPConf)
                {
                    // A configured SCBK shows both secure and submit sections. Otherwise, both are
                    // removed and the default SCBK text is shown.
                    if (iOSDPConf.scbkConfigured) {

                        if (!tab_root.Contains(secure_section)) {
                            tab_root.Add(secure_section);
                        }

                        if (!tab_root.Contains(submit_section)) {
                            tab_root.Add(submit_section);
                        }

                        iSCBKCell.Text = TranslationData.SENSOR_OSDP_PAGE_SCBK_CONFIGURED;
                    } else {
                        tryRemoveSecureSection();
                        iSCBKCell.Text = TranslationData.SENSOR_OSDP_PAGE_SCBK_DEFAULT;
                    }

                    // Same rule as the constructor: only a positive stored speed is selected, else
                    // the default.
                    if (iOSDPConf.serialSpeed > 0) {
                        iSerialBaudratePicker.SetSourceSelected(iOSDPConf.serialSpeed);
                    } else {
                        iSerialBaudratePicker.SetSourceSelected(DEFAULT_SERIAL_BAUDRATE);
                    }

                    // An address of 0 or below is shown as "0".
                    if (iOSDPConf.Address > 0) {
                        iDeviceIDCell.Text = iOSDPConf.Address.ToString();
                    } else {
                        iDeviceIDCell.Text = "0";
                    }

                    // Index 0 means the secure channel is optional and index 1 means required, so
                    // the picker item order must match.
                    if (iOSDPConf.secureChannelOptional) {
                        pickerOsdpSecureOption.SelectedIndex = 0;
                    } else {
                        pickerOsdpSecureOption.SelectedIndex = 1;
                    }             
                }
                else
                {
                    // Without a config, every cell shows defaults and the submit button is
                    // disabled.
                    tryRemoveSecureSection();
                    iSCBKCell.Text = TranslationData.SENSOR_OSDP_PAGE_SCBK_DEFAULT;
                    iDeviceIDCell.Text = "0";
                    iSerialBaudratePicker.SetSourceSelected(DEFAULT_SERIAL_BAUDRATE);
                    submit_button.IsEnabled = false;
                }

                // Advanced users always get the submit section. When it has to be added here, it
                // comes without the submit button, leaving only the copy and apply cells. When the
                // SCBK branch already added it, the submit button stays.
                if (IsAdvanceUser) {
                    if (!tab_root.Contains(submit_section)) {
                        tab_root.Add(submit_section);
                        submit_section.Remove(submit_button);
                    }

                    submit_section.Add(copy_osdp_cell);
                    submit_section.Add(apply_osdp_cell);
                }
            }
            
        }
    }
}
