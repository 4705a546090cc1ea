/*
 * Configures a reader as a virtual wallet sensor, with an optional eco badge variant chosen by
 * what the reader supports. On first load it binds the header, info, Wi-Fi and eco badge sections
 * to the reader, sets up the submit command, and fetches eco badge card data when wallet
 * credentials already exist. Only virtual identity systems are accepted. Each time identity system
 * data changes, the user picker is reloaded with active users who hold virtual credentials.
 * ValidData checks the eco badge section, or the stored wallet credentials, plus Wi-Fi.
 * ProcessData writes the encryption key, wallet data and building system for the picked user onto
 * the reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.ViewModels;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Xamarin.Forms;
using Cyteno.Core.Services;
using System.Threading;
using System.Threading.Tasks;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.SensorConfiguration
{
    public partial class VirtualWalletParamsPage: BaseParamsPage
    {
        /// <summary>
        /// Picker entries built by refreshUserList, one per user, each carrying the user's ID as
        /// its value.
        /// </summary>
        private IList<PickerValue> userListValues;
        private PickerValue userListSelected;
        private bool isShowVirtualWalletSection;
        private bool isShowEcoBageSection;
        /// <summary>
        /// When true, the Wi-Fi section stays hidden and Wi-Fi validation is skipped, even if the
        /// reader supports Wi-Fi.
        /// </summary>
        private bool forceIgnoreWifi;
        /// <summary>
        /// Sorted users from the last refreshUserList call. ProcessData looks up the picked ID
        /// here, so it must match UserListValues.
        /// </summary>
        private IList<User> userList;

        public IList<PickerValue> UserListValues
        {
            get => userListValues;
            set
            {
                userListValues = value;
                OnPropertyChanged(nameof(UserListValues));
            }
        }

        public PickerValue UserListSelected
        {
            get => userListSelected;
            set
            {
                userListSelected = value;
                OnPropertyChanged(nameof(UserListSelected));
            }
        }
        
        public bool IsShowVirtualWalletSection
        {
            get => isShowVirtualWalletSection;
            set
            {
                isShowVirtualWalletSection = value;
                // The literal must match the property name exactly, or bindings on this property
                // will not update.
                OnPropertyChanged("IsShowVirtualWalletSection");
            }
        }
        
        public bool IsShowEcoBageSection
        {
            get => isShowEcoBageSection;
            set
            {
                isShowEcoBageSection = value;
                OnPropertyChanged(nameof(IsShowEcoBageSection));
            }
        }

        public VirtualWalletParamsPage(Reader reader, bool forceIgnoreWifi = false) : base(reader)
        {
            this.forceIgnoreWifi = forceIgnoreWifi;
            InitializeComponent();

            // One CancellationTokenSource serves both steps. If the user cancels during the eco
            // badge sync, the token is already cancelled when refresh starts.
            refreshBtn.Command = new Command(Events.Bound(async () =>
            {
                CancellationTokenSource cts = new CancellationTokenSource();
                if (IsShowEcoBageSection)
                {
                    await syncEcoBadgeCard(cts.Token).AwaitWithLoading(getImageButtonHasLoading(),
                        () => { cts.Cancel(); });
                }

                await refresh(cts.Token, () => { cts.Cancel(); });
            }, this));
            // Closes the page with a null result and applies nothing.
            cancelBtn.Command = new Command(() => { this.SetResult(null); });
        }

        private async Task onInitPageData()
        {
            // The header shows iOriginalReader, while every other section is bound to iReader.
            iHeaderDeviceInfo.IReader = iOriginalReader;
            // Set first because the info section title and syncEcoBadgeCard both depend on it.
            IsShowEcoBageSection = iReader.IsSupportEcoBadge();

            xInfoSection.IReader = iReader;
            xInfoSection.SensorInformationHeader = IsShowEcoBageSection
                ? TranslationData.CONFIG_ECO_BADGE_SECTION_TITLE
                : TranslationData.SENSOR_WALLET_INFOR;

            iWifiSection.IReader = iReader;
            // Shown only when Wi-Fi is not forced off and the reader supports it. The section is
            // refreshed only when visible.
            iWifiSection.IsShowSection = !forceIgnoreWifi && iReader.IsSupportWifi();
            if (iWifiSection.IsShowSection == true)
            {
                iWifiSection.RefreshWifiSection();
            }

            iEcoBadgeSection.IReader = iReader;
            
            IsShowVirtualWalletSection = iReader.IsVirtualWalletSupport();

            // Submit errors go to ExceptionHandled instead of escaping. The finally block ends the
            // button's clicked state whether or not submit fails. The sender may not be a
            // ButtonState, so the cast can yield null.
            iSubmitSection.SubmitCommand = new Command(async (_sender) =>
            {
                var button = _sender as ButtonState;
                try
                {
                    await submitChangeParams();
                }
                catch (Exception e)
                {
                    await ExceptionHandled(e);
                }
                finally
                {
                    button?.EndClicked();
                }
            });
            // The first sync uses the default token, so it cannot be cancelled.
            await syncEcoBadgeCard();
        }
        protected override async Task doOneTime()
        {
            await base.doOneTime();
            await onInitPageData();
        }
        /// <summary>
        /// Does nothing unless the reader supports eco badges and has non-empty wallet credentials.
        /// It sends those credentials, the header's serial number and the reader version, then
        /// passes the returned cards to the eco badge section.
        /// </summary>
        private async Task syncEcoBadgeCard(CancellationToken cancellationToken = default)
        {
            if (IsShowEcoBageSection && !string.IsNullOrEmpty(iReader?.VirtualWalletCredentials))
            {
                iEcoBadgeSection?.SetLoading();
                var cards = await EcobadgeManager.GetInstance()
                    .FetchEcobadgeData(iReader.VirtualWalletCredentials, iHeaderDeviceInfo.TxtSerialNumber,
                        event_subject: iReader.Version,
                        cancellationToken: cancellationToken);
                iEcoBadgeSection?.updateCredentialData(cards);
            }
        }

        /// <summary>
        /// Eco badge readers defer to the eco badge section's checks. Other readers must already
        /// hold both wallet credentials and an encryption key, or a toast is shown and false is
        /// returned.
        /// </summary>
        protected override async Task<bool> ValidData(Reader reader)
        {
            if (iReader.IsSupportEcoBadge())
            {
                if (!await iEcoBadgeSection.ValidData())
                {
                    return false;
                }
            }
            else if (string.IsNullOrEmpty(iReader.VirtualWalletCredentials) || string.IsNullOrEmpty(iReader.VirtualWalletEncryptionKey))
            {
                await Toast.Error(226, TranslationData.ERROR, TranslationData.SENSOR_CREDENTIAL_NOT_EXIST);
                return false;
            }

            // Wi-Fi is validated only when the reader supports it and forceIgnoreWifi is not
            // hiding the Wi-Fi section.
            bool isValid = forceIgnoreWifi || !iReader.IsSupportWifi();
            if (!isValid)
            {
                isValid = await iWifiSection.ValidData();
            }

            return isValid;
        }
    
        /// <summary>
        /// Runs only when the reader supports virtual wallets. Nothing is written unless the picked
        /// ID matches a user in userList.
        /// </summary>
        protected override async Task ProcessData()
        {
            if (IsShowVirtualWalletSection)
            {
                try
                {
                    User selectedUser = null;
                    if (UserListValues != null && UserListValues.Count > 0)
                    {
                        // The picker value is the user ID, so a selected value of 5 yields the
                        // user whose ID is 5, or null if none matches.
                        selectedUser = userList.FirstOrDefault(s => s.ID == UserListSelected.Value);
                    }

                    if (selectedUser != null)
                    {
                        this.AuthenticatedUser();
                        iReader.AllowSendDeviceNumber = false;
                        // The encryption key is fetched by the reader's BLE MAC address. If it
                        // comes back empty, no credential or building system data is changed.
                        string encryptionKey = await UserManager.GetInstance().FetchVirtalWalletEncryptionKey(iReader.BLEMacAddress);
                        if (!string.IsNullOrEmpty(encryptionKey))
                        {
                            //Update vw credential data
                            iReader.VirtualWalletEncryptionKey = encryptionKey;
                            // Eco badge readers keep their existing VirtualWalletCredentials.
                            // Other readers fetch wallet data by user ID, reader version text and
                            // MAC address. An empty reply leaves the old credentials in place and
                            // shows a warning.
                            if (!IsShowEcoBageSection)
                            {
                                string version = iReader.Version.ToString();
                                string vWData = await UserManager.GetInstance().FetchVirtalWalletData(selectedUser.ID,
                                    version, iReader.BLEMacAddress);
                                if (!string.IsNullOrEmpty(vWData))
                                {
                                    iReader.VirtualWalletCredentials = vWData;
                                }
                                else
                                {
                                    await Toast.Warning(TranslationData.WARNING,
                                        TranslationData.SENSOR_CREDENTIAL_NOT_EXIST);
                                }
                            }

                            //Update new buildingSystem
                            if (iCardSystemMap.Count > 0)
                            {
                                KeyValuePair<long, IList<CardSystem>> buildingSystemId = iCardSystemMap.ElementAt(0);
                                iReader.BuildingSystemId = buildingSystemId.Key;
                                updateOldestCredentialSystemId(buildingSystemId.Value);
                                iReader.Domain = (await BuildingSystemManager.GetInstance().GetAsync(iReader.BuildingSystemId))
                                    .Domain;
                                iReader.SensorType = SensorType.WIEGAND_DESFIRE;
                            }
                        }
                        else
                        {
                            await Toast.Warning(TranslationData.WARNING,
                                TranslationData.SENSOR_CONFIG_CAN_NOT_GET_USER_DATA);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Log.Exception(TAG, "updateUserDataForVirtualWallet exception", exception);
                    await Toast.Warning(TranslationData.WARNING,
                        TranslationData.SENSOR_CONFIG_CAN_NOT_GET_USER_DATA);
                }
            }
        }

        /// <summary>
        /// Loads the company's users that match status "T" and virtual credential "T", then sorts
        /// them by user name. Each label joins the formatted full name with the user name in angle
        /// brackets. The authenticated user is preselected when present; otherwise the selection
        /// becomes null. On an empty result userList is still replaced, but UserListValues keeps
        /// its previous entries and a warning is shown.
        /// </summary>
        async Task refreshUserList()
        {
            User activeUser = this.AuthenticatedUser();
            var filter = new UserFilter()
                {Statuses = new string[] {"T"}, IsVirtualCredential = "T"};
            userList = await UserManager.GetInstance()
                .FetchByCompany(activeUser.Account, activeUser.Company, filter);
            if (userList?.Count > 0)
            {
                userList = userList.OrderBy(i => i.UserName)
                    .ToList();
                UserListValues = userList.Select(s => new PickerValue(s.ID,
                        $"{s.FullName.ToString("{F} {M} {L}")} <{s.UserName}>"))
                    .ToList();
                UserListSelected = UserListValues.FirstOrDefault(s => s.Value == activeUser.ID);
            }
            else
            {
                await Toast.Warning(TranslationData.WARNING,
                    TranslationData.NOT_EXISTED_USERS_HAVE_VIRTUAL_CREDENTIAL);
            }
        }

        /// <summary>
        /// The arguments are ignored. The user list is reloaded while the picker shows its loading
        /// state.
        /// </summary>
        protected override async Task OnIdentitySystemDataChanged(IList<BuildingSystem> buildingSystems,
            BuildingSystem currentBuildingSystem,
            GenericObjectViewerPaging viewerPaging)
        {
            await refreshUserList().AwaitWithLoading(chooseUserPicker);
        }

        /// <summary>
        /// Keeps only virtual identity systems.
        /// </summary>
        protected override bool FilterIdentitySystem(BuildingSystem buildingSystem)
        {
            return buildingSystem.IdentitySystemType == IdentitySystemType.Virtual;
        }

        /// <summary>
        /// Selects the edit or the new virtual wallet config type.
        /// </summary>
        protected override ReaderConfigType GetConfigType(bool isEdit)
        {
            return isEdit ? ReaderConfigType.VIRTUAL_WALLET_EDIT : ReaderConfigType.VIRTUAL_WALLET;
        }

        /// <summary>
        /// Returns the user picker where the identity system name picker is expected.
        /// </summary>
        protected override PickerWithLabel getIdentitySystemNamePicker()
        {
            return chooseUserPicker;
        }
        /// <summary>
        /// Returns the refresh button, which also serves as the loading indicator for the eco badge
        /// sync in the refresh command.
        /// </summary>
        protected override ImageButtonHasLoading getImageButtonHasLoading()
        {
            return refreshBtn;
        }
    }
}
