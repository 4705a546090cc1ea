/*
 * Keeps the wallet page's card list and the state bound to it, and loads credentials into it.
 * LoadData runs one credential load at a time through LoadDataTask. checkAndLoadCardData compares
 * the result with the cards already held and rebuilds them only when something differs. updateUI
 * then pushes the cards to the view through the OnUpdateCardItems and OnUpdateCardItem callbacks,
 * holding back further pushes until CheckAndUpdateUI is called. Pull-to-refresh, credential sync
 * events, connectivity changes and page display all end in LoadData, while DESFire state changes
 * go straight to the matching card. The view model also fills the contact details shown for an
 * empty wallet and runs location-service checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Pages.Popups;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.wallet.core.Models;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Utils;
using Plugin.Messaging;
using Plugin.Permissions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Cyteno.Core.Extensions;
using Polly.Timeout;
using Cyteno.Core.Webs;
using System.Net.Http;
using com.cyrodor.Access.CyroDor.UI.Pages;
using Cyteno.Core.Services;
using Access.Sdk;
using Platform;
using AccessUtilities;
using App.Access;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.CyroDor.ViewModels
{
    public partial class WalletPageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set to the class name in the constructor and used as the tag for every log call.
        /// </summary>
        private readonly string TAG;

        /// <summary>
        /// Vertical step between stacked cards: updateSource gives card n the Position n × 90, so
        /// the third card sits at 180.
        /// </summary>
        private const double CARD_OVERLAP_HEIGHT = 90;

        public bool IsAppeared { get; set; }

        /// <summary>
        /// When this or iIsPinOptionsDismiss is set, the next Initialize skips its local load and
        /// clears both flags.
        /// </summary>
        private bool iIsLicenseDismiss = false;
        private bool iIsPinOptionsDismiss = false;
        private bool iRefreshing;

        /// <summary>
        /// Cards the view model holds, created empty in the constructor; updateSource replaces the
        /// list and clearOldData empties it, both under LOCKER.
        /// </summary>
        private IList<WalletCardData> CardDatasSource;

        private IList<WalletCardData> cardItems;
        public IList<WalletCardData> CarouselItems
        {
            get { return cardItems; }
            set
            {
                // Compares references, so changing the items of the same list raises no
                // notification.
                if (cardItems != value)
                {
                    this.cardItems = value;
                    this.OnPropertyChanged("CarouselItems");
                }
            }
        }

        private int currentIndex = 0;
        public int CurrentIndex
        {
            get { return currentIndex; }
            set
            {
                if (currentIndex != value)
                {
                    currentIndex = value;
                    this.OnPropertyChanged("CurrentIndex");
                }
            }
        }

        /// <summary>
        /// Receives the whole card list each time updateUI pushes to the view.
        /// </summary>
        public Action<IList<WalletCardData>> OnUpdateCardItems { get; set; }

        public Action<IList<WalletCardData>> OnValidateCardData { get; set; }

        public Action<long, bool> OnConnecting { get; set; }

        public Action<long, string> OnShowActivityText { get; set; }

        /// <summary>
        /// Receives the credential of the card at SelectedPosition when OrderCards runs.
        /// </summary>
        public Action<BuildingAccess> OnReOrderCard { get; set; }

        /// <summary>
        /// Receives the card at SelectedPosition, but only when that index is inside the current
        /// list.
        /// </summary>
        public Action<WalletCardData> OnUpdateCardItem { get; set; }

        public bool needReOrderFromDetails { get; set; }
        /// <summary>
        /// Index into CardDatasSource. updateUI checks its range, while OrderCards uses it
        /// directly.
        /// </summary>
        public int SelectedPosition { get; set; }
        /// <summary>
        /// Each read builds a new Command; the command parameter is passed to onRefresh, which does
        /// not read it.
        /// </summary>
        public ICommand RefreshCommand => new Command((data) => onRefresh(data));
        public ICommand CheckLocationCommand { get; set; }
        public Thickness CardListPadding { get; private set; }

        /// <summary>
        /// Guards the reset and replacement of CardDatasSource done by clearOldData and
        /// checkToUpdate.
        /// </summary>
        private readonly object LOCKER = new object();

        /// <summary>
        /// True when the contact has no email; SendEmailOrMakePhoneCall then dials EmailPhoneText
        /// instead of composing an email.
        /// </summary>
        private bool isPhoneContact;

        private bool isShowingLocationWarning = false;

        /// <summary>
        /// Last configured orientation seen by Initialize. A change records the new value and skips
        /// that pass's grey-LED and local-load branch.
        /// </summary>
        private int iOrientation = 0;
        /// <summary>
        /// Set by BuildingAccessSyncHandle while the page is hidden; Initialize then reloads local
        /// data and clears it.
        /// </summary>
        private bool isNeedRefresh = false;
        private bool isBeaconRestated;
        #region Dynamic

        private bool _isDetailRefreshing;
        public bool IsDetailRefreshing
        {
            get { return _isDetailRefreshing; }
            set
            {
                // Raises the notification on every set, even when the value is unchanged.
                _isDetailRefreshing = value;
                OnPropertyChanged(nameof(IsDetailRefreshing));
            }
        }

        private string emailPhoneTitle;
        public string EmailPhoneTitle
        {
            get { return emailPhoneTitle; }
            set
            {
                // string.Equals with two strings also treats two nulls as equal, so a repeated
                // null raises nothing.
                if (string.Equals(emailPhoneTitle, value))
                {
                    return;
                }

                emailPhoneTitle = value;
                this.OnPropertyChanged("EmailPhoneTitle");
            }
        }

        private string emailPhoneText;
        public string EmailPhoneText
        {
            get { return emailPhoneText; }
            set
            {
                if (string.Equals(emailPhoneText, value))
                {
                    return;
                }

                emailPhoneText = value;
                this.OnPropertyChanged("EmailPhoneText");
            }
        }

        private string nameText = string.Empty;

        public string NameText
        {
            get { return nameText; }
            set
            {
                if (string.Equals(nameText, value))
                {
                    return;
                }

                nameText = value;
                // Raises FullNameText and WelcomeText rather than NameText, because WelcomeText is
                // formatted from NameText.
                this.OnPropertyChanged("FullNameText");
                this.OnPropertyChanged("WelcomeText");
            }
        }

        private bool _isRefreshing = false;
        public bool IsRefreshing
        {
            get
            {
                return _isRefreshing;
            }
            set
            {
                if (_isRefreshing == value) return;
                _isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>
        /// Set while doRefresh runs, so a second pull-to-refresh in that time returns without
        /// starting another one.
        /// </summary>
        private bool isRefreshingState;

        private bool isHaveNetWorkIssue = false;
        public bool IsHaveNetWorkIssue
        {
            get
            {
                return isHaveNetWorkIssue;
            }
            set
            {
                if (isHaveNetWorkIssue == value) return;
                isHaveNetWorkIssue = value;
                OnPropertyChanged(nameof(IsHaveNetWorkIssue));
            }
        }
        private bool isHaveContact = false;

        public bool IsHaveContact
        {
            get
            {
                return isHaveContact;
            }
            set
            {
                if (isHaveContact == value) return;
                isHaveContact = value;
                OnPropertyChanged(nameof(IsHaveContact));
            }
        }

        /// <summary>
        /// Formats the name into the welcome template and is re-read after each change to NameText.
        /// </summary>
        public string WelcomeText { get { return string.Format(TranslationData.NO_DATA_WELCOME, NameText); } }
        /// <summary>
        /// Both description lines come from one template with a placeholder, split around it by
        /// getCustomStringSplit.
        /// </summary>
        public string DescriptionTextFirst { get { return getCustomStringSplit(TranslationData.NO_DATA, 0); } }
        public string DescriptionTextLast { get { return getCustomStringSplit(TranslationData.NO_DATA, 1); } }

        private bool showEmptyView = false;
        public bool ShowEmptyView
        {
            get { return showEmptyView; }
            set
            {
                showEmptyView = value;
                OnPropertyChanged(nameof(ShowEmptyView));
            }
        }

        private bool showLocationWarning = false;
        public bool ShowLocationWarning
        {
            get { return showLocationWarning; }
            set
            {
                showLocationWarning = value;
                OnPropertyChanged(nameof(ShowLocationWarning));
            }
        }

        private string locationWarningDescription;
        public string LocationWarningDescription
        {
            get { return locationWarningDescription; }
            set
            {
                locationWarningDescription = value;
                OnPropertyChanged(nameof(LocationWarningDescription));
            }
        }

        private string leftMenuIcon;
        public string LeftMenuIcon
        {
            get { return leftMenuIcon; }
            set
            {
                leftMenuIcon = value;
                OnPropertyChanged(nameof(LeftMenuIcon));
            }
        }

        private string rightMenuIcon;
        public string RightMenuIcon
        {
            get { return rightMenuIcon; }
            set
            {
                rightMenuIcon = value;
                OnPropertyChanged(nameof(RightMenuIcon));
            }
        }
        private bool iIsCardDetailsShowed = false;
        public bool IsCardDetailsShowed
        {
            get { return iIsCardDetailsShowed; }
            set
            {
                iIsCardDetailsShowed = value;
                OnPropertyChanged(nameof(IsCardDetailsShowed));
            }
        }
        #endregion

        #region Callback
        /// <summary>
        /// Wired in the constructor for both DESFire managers. It finds the card whose credential
        /// ID equals the entry's creator ID and passes the state to it; when no card matches, the
        /// change is ignored.
        /// </summary>
        private void notifyDESFireDataStateChanged(CredentialEntry state, bool isBleDesfire)
        {
            Log.Debug(nameof(WalletPageViewModel), $"notify desfire data changed = {state.GetCreatorId()}, {state.GetState()}");

            // Builds the list of IDs only for the log line below.
            var currentActiveCards = CardDatasSource.Select(e => e.Credential.ID);
            Log.Debug(nameof(WalletPageViewModel), $"current = " + String.Join(",", currentActiveCards));

            var cardData = CardDatasSource.FirstOrDefault(e => e.Credential.ID == state.GetCreatorId());

            if (cardData == null) return;

            cardData.warnDesfireData(state, isBleDesfire);
        }
        #endregion

        /// <summary>
        /// Splits on '{'. Part 0 is returned unchanged, and later parts lose their first two
        /// characters, which takes off a one-character placeholder and its '}'. For "Hi {0} there",
        /// pos 0 gives "Hi " and pos 1 gives " there". A pos past the last part gives an empty
        /// string.
        /// </summary>
        private string getCustomStringSplit(string fullText, int pos)
        {
            var result = fullText.Split('{');
            if (result.Length <= pos)
                return string.Empty;

            if (pos <= 0)
                return result[pos];

            return result[pos].Remove(0, 2);
        }

        #region Helper
        /// <summary>
        /// Hands the check to ApplicationService.CheckLocation and then completes at once.
        /// </summary>
        private async Task checkLocation()
        {
            ApplicationService.CheckLocation();
        }

        /// <summary>
        /// Runs when the page shows. It checks location, compares orientation, and may load local
        /// data. It then processes pending authentication in the background and finally runs any
        /// reload deferred while the page was hidden.
        /// </summary>
        public async Task Initialize()
        {
            // Android checks through LocationService with a callback. Other platforms check only
            // when leashing mode is off.
            if (Device.RuntimePlatform == Device.Android)
            {
                LocationService.Check(checkLocatiopHandler);
            }
            else if (!Configuration.Get().LeashingMode)
            {
                await checkLocation();
            }

            //Check credential orientation to identify we have apply 180 or not
            if (iOrientation != Configuration.Get().Orientation)
            {
                iOrientation = Configuration.Get().Orientation;
            }
            else
            {
                //make grey mode
                if (Configuration.Get().LeashingMode)
                {
                    SetGrayLed();
                }

                //For license dismiss
                if (iIsLicenseDismiss || iIsPinOptionsDismiss)
                {
                    iIsLicenseDismiss = false;
                    iIsPinOptionsDismiss = false;
                }
                else
                {
                    await LoadData(true, isFirstTimeLoad: true);
                }
            }

            // Started on the thread pool, so Initialize goes on without waiting for the
            // authentication work.
            await Task.Run(processPendingAuthentication).Forget();

            if (isNeedRefresh)
            {
                await LoadData(true);
                isNeedRefresh = false;
            }

            async Task processPendingAuthentication()
            {
                // Waits two seconds first, and only when the internet check succeeds.
                if (await ConnectivityChecker.CheckInternetAlive())
                    await Task.Delay(2000);

                if (await WalletManager.GetInstance().GetAuthenticationManager().ProcessPendingAuthentication())
                {
                    // Polls every 100 ms until the load in progress ends, because LoadData ignores
                    // a request while a load is pending.
                    while (LoadDataTask != null && !LoadDataTask.IsCompleted)
                        await Task.Delay(100);

                    await LoadData(true);
                }
            }
        }

        /// <summary>
        /// Clears IsHaveContact before the lookup, so a user without a contact hides the old
        /// details. An email is preferred; the phone is used when the email is null or empty.
        /// </summary>
        private async Task getContactInformation()
        {
            var currentUser = ManagerRegistry.Users.GetActiveUser(false);
            if (currentUser != null)
            {
                IsHaveContact = false;
                NameText = currentUser.FullName.First;

                var contact = await ManagerRegistry.Contacts.Retreive(currentUser);
                if (contact != null)
                {
                    IsHaveContact = true;
                    isPhoneContact = string.IsNullOrEmpty(contact.Email);
                    EmailPhoneTitle = isPhoneContact ? TranslationData.PHONE + ":" : TranslationData.EMAIL + ":";
                    EmailPhoneText = isPhoneContact ? contact.Phone : contact.Email;
                }
            }
        }

        /// <summary>
        /// Reset isRefreshingState and IsRefreshing only after doRefresh finishes, so the pull
        /// indicator stops once the work is done.
        /// </summary>
        protected virtual async void onRefresh(object data)
        {
            if (isRefreshingState)
            {
                Log.Debug(TAG, "onRefresh: isRefreshingState is true | doRefresh() is running");
                return;
            }
            isRefreshingState = true;

            await doRefresh();

            isRefreshingState = false;

            IsRefreshing = false;

            Log.Debug(TAG, "onRefresh: doRefresh() is done");
        }

        /// <summary>
        /// Uses SelectedPosition as an index into CardDatasSource and then clears the request flag.
        /// </summary>
        public void OrderCards()
        {
            OnReOrderCard?.Invoke(CardDatasSource[SelectedPosition].Credential);
            needReOrderFromDetails = false;
        }

        /// <summary>
        /// Copies last-used time and last location from the locally stored record with the same ID.
        /// With no stored record, the card keeps its own values.
        /// </summary>
        private void updateLastUsedLastLocation(BuildingAccess cardDataCredential, BuildingAccess credential)
        {
            var localCredential = ManagerRegistry.BuildingAccesses.Get(credential.ID);
            if (localCredential != null)
            {
                cardDataCredential.LastUsed = localCredential.LastUsed;
                cardDataCredential.LastLocation = localCredential.LastLocation;
            }
        }

        private async void LogoutAccountHandle()
        {
            await doRefresh(false);
        }

        /// <summary>
        /// Loads from the remote with showException set, so load errors reach the catch block
        /// below. It then releases the HF reader when needed and syncs all wallet data.
        /// </summary>
        private async Task doRefresh(bool fromNotification = false)
        {
            var sensorService = ServiceLocator.get<IReaderService>();
            try
            {
                Log.Debug(TAG, $"Refresh start.....");
                await LoadData(false, true);
                IsHaveNetWorkIssue = false;
                // Disconnects when a PKI connection exists but no held card owns it. An empty card
                // list also counts as no owner.
                if (sensorService.hasPKIConnected() && !(CardDatasSource.Count > 0 && CardDatasSource.Any(item => sensorService.hasPKIConnected(item.ID))))
                    await sensorService.disconnectHf(AccessEvent.Close);

                await WalletManager.GetInstance().SyncAll();
                if (fromNotification) AppLifecycle.IsInBackground(false);
            }
            catch (Exception ex)
            {
                //Added for to show the network error
                IsHaveNetWorkIssue = isNetworkException(ex);
                // A timeout is logged and otherwise ignored; no toast and no listener.
                if (ex is System.TimeoutException) Log.Exception(TAG, "Network timeout, skip....", ex);
                else
                {
                    Log.Exception(TAG, "Refresh exception", ex);

                    // A no-internet error shows a warning toast and stops there.
                    if (ApplicationService.CheckNoInternetException(ex))
                    {
                        await Toast.Warning(TranslationData.WARNING, TranslationData.ERROR_NO_INTERNET);
                        return;
                    }

                    if (await ListenerRegistry.GetListener().ExceptionHandled(ex)) return;
                }
            }
            finally
            {
                Log.Debug(TAG, $"Refresh end.....");
            }
        }

        /// <summary>
        /// A sync triggered by a remote notification reloads from the remote even when the page is
        /// hidden. Other syncs are deferred through isNeedRefresh while the page is hidden, or else
        /// reload local data.
        /// </summary>
        private void BuildingAccessSyncHandle(object obj, BuildingAccessManager manager)
        {
            if (manager.SyncFromRemoteNotification)
            {
                Task.Run(async () => { await LoadData(false); }).Forget();
                return;
            }

            if (!IsAppeared)
            {
                isNeedRefresh = true;
                return;
            }

            Log.Debug(TAG, "BuildingAccessSyncHandle...... manager.ForceSync = " + manager?.ForceSync);
            Task.Run(async () => { await LoadData(true); }).Forget();
        }

        /// <summary>
        /// Network, generic timeout, HTTP request and Polly timeout-rejection errors count as
        /// network problems.
        /// </summary>
        private bool isNetworkException(Exception ex)
        {
            if(ex is NetworkException || ex is TimeoutException || ex is HttpRequestException || ex is TimeoutRejectedException)
                return true;

            return false;
        }

        private void clearOldData(bool showEmptyView = false)
        {

            lock (LOCKER)
            {
                // Sets the empty-view flag even when there is nothing to clear.
                ShowEmptyView = showEmptyView;

                if (CardDatasSource.Count <= 0) return;

                // Resets each card's subscriptions before the list is cleared, so the old card
                // objects are let go of cleanly.
                for (int i = CardDatasSource.Count - 1; i >= 0; i--)
                {
                    CardDatasSource[i].ResetSubscriptions();
                }
                CardDatasSource.Clear();
                updateUI();
            }
        }

        /// <summary>
        /// Set while a push to the view is in progress; needUpdateUiNextTime records a push that
        /// was skipped in the meantime.
        /// </summary>
        private bool isUiUpdating = false;
        private bool needUpdateUiNextTime = false;

        private void updateUI()
        {
            // Skips the push while one is in progress, while the app is in the background, or
            // while the page is hidden, and remembers it for CheckAndUpdateUI.
            if (isUiUpdating || AppLifecycle.IsInBackground() || !this.IsAppeared)
            {
                needUpdateUiNextTime = true;
                return;
            }

            isUiUpdating = true;
            needUpdateUiNextTime = false;

            OnUpdateCardItems?.Invoke(CardDatasSource);
            if (SelectedPosition >= 0 && SelectedPosition < CardDatasSource.Count)
                OnUpdateCardItem?.Invoke(CardDatasSource[SelectedPosition]);
        }

        /// <summary>
        /// Clears the busy flag and replays a skipped push. checkAndLoadCardData also calls it when
        /// the data has not changed.
        /// </summary>
        public void CheckAndUpdateUI()
        {
            isUiUpdating = false;
            if (needUpdateUiNextTime) {
                needUpdateUiNextTime = false;
                updateUI();
            }
        }

        /// <summary>
        /// Takes the given list as the card source and assigns stacking offsets in list order.
        /// </summary>
        private void updateSource(IList<WalletCardData> cardDatas)
        {
            CardDatasSource = cardDatas;
            double pos = 0.0;
            foreach (WalletCardData item in CardDatasSource)
            {
                item.Position = pos;
                pos += CARD_OVERLAP_HEIGHT;
            }
        }

        /// <summary>
        /// Its caller has already checked that both lists have the same count, so a removed card
        /// shows up as a new ID with no match here. The method returns at the first difference.
        /// </summary>
        private bool isCardDataChanged(IList<BuildingAccess> currentCardData, IList<BuildingAccess> newestCardData)
        {
            bool result = false;
            foreach (var newCard in newestCardData)
            {
                var currentCard = currentCardData.FirstOrDefault(item => item.ID == newCard.ID);

                if (doCardDataCheck(currentCard, newCard))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Decides in order: empty new data clears and shows the empty view; empty old data, a
        /// different count or a changed card rebuilds; otherwise only a pending UI push is
        /// replayed.
        /// </summary>
        private void checkAndLoadCardData(IList<BuildingAccess> newest)
        {
            try
            {
                if (newest == null || newest.Count == 0)
                {
                    Log.Debug(TAG, "New data empty clean card data");
                    clearOldData(true);
                    return;
                }

                if (CardDatasSource.Count == 0)
                {
                    Log.Debug(TAG, "Old data empty apply new card data");
                    checkToUpdate(newest);
                    return;
                }

                if (CardDatasSource.Count != newest.Count)
                {
                    Log.Debug(TAG, "Data size not equal");
                    checkToUpdate(newest);
                    return;
                }

                var currentCard = CardDatasSource.Select(cardData => cardData.Credential).ToList();
                if (isCardDataChanged(currentCard, newest))
                {
                    Log.Debug(TAG, "Card data has been changed");
                    checkToUpdate(newest);
                    return;
                }

                Log.Debug(TAG, "Nothing changes doesn't need to reload card data");
                CheckAndUpdateUI();
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "checkAndLoadCardData exception happenned, force refresh credential data", e);
                // Any failure during the comparison falls back to a full rebuild from the newest
                // data.
                checkToUpdate(newest);
            }
        }

        /// <summary>
        /// The load in progress; LoadData starts a new one only when this is null or completed.
        /// </summary>
        private Task LoadDataTask = null;

        public async Task LoadData(bool useLocal, bool showException = false, bool isFirstTimeLoad = false)
        {
            Log.Debug(TAG, $"LoadData with useLocal = " + useLocal);
            // A call made during a pending load returns at once, and its arguments are dropped
            // rather than queued.
            if (LoadDataTask == null || LoadDataTask.IsCompleted)
            {
                Log.Debug(TAG, $"LoadData now start loading data");
                LoadDataTask = doLoadData(useLocal, showException, isFirstTimeLoad);
                await LoadDataTask;
            }
            else Log.Debug(TAG, $"LoadData ignore because pending task");
        }

        private async Task doLoadData(bool useLocal, bool showException = false, bool isFirstTimeLoad = false)
        {
            try
            {
                Log.Debug(TAG, $"Load data with useLocal = {useLocal}");
                // useLocal picks stored or remote credentials; isFirstTimeLoad is passed through
                // to the service.
                var data = await credentialService.getCredentials(null, useLocal, isFirstTimeLoad);
                Log.Debug(TAG, $"sync data compled, now update the UI");
                checkAndLoadCardData(data);

                // Image sync starts after the card list is applied.
                ManagerRegistry.MediaFiles.SyncCredentialImages();
                Log.Debug(TAG, $"Done sync credential data, begin refresh local data and try to download new credential images if have");
            }
            catch (Exception e)
            {
                Log.Exception(TAG, $"Load data exception", e);
                // Rethrows only for callers that ask for it, such as doRefresh; otherwise the
                // error is only logged.
                if (showException)
                    throw;
            }
            finally
            {
                Log.Debug(TAG, $"===== SYNC ALL DATA ALMOST DONE, BUT CREDENTIAL IMAGES STILL IN PROCESSING =====");
            }

            iRefreshing = false;
        }

        public async Task ShowContent(bool isShow = true)
        {
            // Hiding only records the state; showing also reloads local data.
            IsAppeared = isShow;
            if (isShow)
            {
                await LoadData(true);
            }
        }

        #endregion

        public void DoOneTime(INavigation navigation)
        {
            // Removing before adding keeps exactly one subscription even when this is called more
            // than once.
            Connectivity.ConnectivityChanged -= connectivity_ConnectivityChanged;
            Connectivity.ConnectivityChanged += connectivity_ConnectivityChanged;
        }

        private void connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Any state other than no network access reloads from the remote through the
            // primary-credentials runner.
            if (e.NetworkAccess != NetworkAccess.None)
            {
                SessionState.GetInstance().GetPrimaryCredentials().RunnerHelper(async () => { await LoadData(false); }, null);
            }
        }
        #region Handler
        public void SetGrayLed()
        {
            // Recolours the cards already held; cards built later keep their own LED colour.
            if (CardDatasSource.Count <= 0) return;

            foreach (var item in CardDatasSource)
            {
                item.Led = Color.Gray;
            }
        }

        public static Action SelfEnrollComplete { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills the name when it is omitted, though the setters here pass it
        /// explicitly.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private async Task getContactInformationHandler()
        {
            await getContactInformation();
        }

        private async Task doCheckLocatiopHandler(object sender, EventArgs e)
        {
            await doCheckLocation();
        }

        private async Task doRefreshHandler()
        {
            await doRefresh(true);
        }

        public void SendEmailOrMakePhoneCall()
        {
            try
            {
                if (isPhoneContact)
                {
                    // Nothing happens when the device cannot place calls.
                    Log.Debug(TAG, $"Make a call to {EmailPhoneText}");
                    var phoneCall = CrossMessaging.Current.PhoneDialer;
                    if (phoneCall.CanMakePhoneCall)
                        phoneCall.MakePhoneCall(EmailPhoneText);
                    return;
                }

                var emailMessenger = CrossMessaging.Current.EmailMessenger;
                // Nothing is composed when the device cannot send email.
                if (!emailMessenger.CanSendEmail)
                {
                    return;
                }

                var email = (new EmailMessageBuilder())
                            .To(EmailPhoneText)
                            .Cc(string.Empty)
                            .Bcc(string.Empty)
                            .Subject(string.Format(TranslationData.NO_DATA_MAIL_TITLE))
                            .Body(string.Format(TranslationData.NO_DATA_MAIL_MESSAGE))
                            .Build();

                emailMessenger.SendEmail(email);
            }
            catch (Exception e)
            {
                Log.Exception(TAG, $"SendEmailOrMakePhoneCall exception", e);
            }
        }

        private async void checkLocatiopHandler(LocationServiceStatus status)
        {

            // When location is off, a confirmation popup is shown whose accept choice opens the
            // app settings. Any other status runs the shared location check.
            if (status == LocationServiceStatus.Turnoff)
            {
                await Loading.ShowConfirmPopupPage(TranslationData.CONFIRMATION, TranslationData.LOCATION_NOTICE, TranslationData.GO_SETTING, TranslationData.CANCEL, (sender, result) =>
                {
                    if (result.isAccepted())
                    {
                        CrossPermissions.Current.OpenAppSettings();
                    }
                }, false, false, true, imgIcon: "ic_location.png");
                return;
            }
            else
            {
                await checkLocation();
            }
        }
        #endregion
        #region Public

        /// <summary>
        /// Returns null when no held card has the given ID.
        /// </summary>
        public WalletCardData GetCardData(long id)
        {
            return CardDatasSource.FirstOrDefault(i => i.ID == id);
        }

        #endregion

        // The members below are called above: the constructor that hooks the view model to the
        // credential sync and the DESFire caches, the credential service LoadData reads, the card
        // comparison and rebuild of checkAndLoadCardData, and the location check.
        private IBuildingAccessService credentialService => ServiceLocator.get<IBuildingAccessService>();

        /// <summary>
        /// Subscribes to credential sync and to both DESFire caches; the last argument tells
        /// notifyDESFireDataStateChanged which of the two reported the change.
        /// </summary>
        public WalletPageViewModel()
        {
            TAG = nameof(WalletPageViewModel);
            CardDatasSource = new List<WalletCardData>();
            CheckLocationCommand = new Command(async () => await doCheckLocation());

            ManagerRegistry.BuildingAccesses.SyncEvent += BuildingAccessSyncHandle;
            ManagerRegistry.DesFire.SetChangedHandler((state, submit) => notifyDESFireDataStateChanged(state, false));
            ManagerRegistry.BleDesFire.SetChangedHandler((state, submit) => notifyDESFireDataStateChanged(state, true));
        }

        /// <summary>
        /// A new card, or a card whose compared fields differ from the shown one, is a change.
        /// </summary>
        private bool doCardDataCheck(BuildingAccess currentCard, BuildingAccess newCard)
        {
            if (currentCard == null) return true;

            // Which fields count as a change is set by BuildingAccess.Equals.
            return !currentCard.Equals(newCard);
        }

        /// <summary>
        /// Replaces the shown cards with the newest credentials (each keeping its locally stored
        /// last use and location) and hands them to the view.
        /// </summary>
        private void checkToUpdate(IList<BuildingAccess> newest)
        {
            var cards = WalletCardData.fromBuildingAccesses(newest);
            // The same credential is passed as both arguments, so each new card takes the stored
            // last-used time and location for its own ID.
            foreach (var card in cards)
                updateLastUsedLastLocation(card.Credential, card.Credential);

            lock (LOCKER)
            {
                // Old cards drop their subscriptions before the source is replaced, so they stop
                // receiving updates.
                foreach (var old in CardDatasSource)
                    old.ResetSubscriptions();

                ShowEmptyView = cards.Count == 0;
                updateSource(cards);
            }

            // Pushes to the view outside the lock.
            updateUI();
        }

        /// <summary>
        /// The cards the view model holds now (the page matches its stored cards against them).
        /// </summary>
        public IList<WalletCardData> GetCardData()
        {
            return CardDatasSource;
        }

        /// <summary>
        /// Reloads the contact shown with an empty wallet and checks the location service (the
        /// page runs it when it appears and when the language changes).
        /// </summary>
        public void RefreshDataAndCheckLocation()
        {
            // Runs on the thread pool: the contact lookup finishes before the location check
            // starts.
            Task.Run(async () =>
            {
                await getContactInformationHandler();
                await doCheckLocatiopHandler(this, EventArgs.Empty);
            }).Forget();
        }

        private async Task doCheckLocation()
        {
            // Unlike Initialize, non-Android platforms check location here even in leashing mode.
            if (Device.RuntimePlatform == Device.Android)
                LocationService.Check(checkLocatiopHandler);
            else
                await checkLocation();
        }
    }
}
