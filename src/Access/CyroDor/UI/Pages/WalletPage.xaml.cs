/*
 * Shows the wallet's cards as a vertical stack in an absolute layout and animates a tapped card
 * into a detail view that holds a carousel of its front and back sides. The bound
 * WalletPageViewModel drives the page through callbacks set in OnBindingContextChanged.
 * updateCardList merges local card data with credential data, reuses or creates CardItemView
 * instances and lays them out while holding the static Locker semaphore. OnCardTapped calls onExit
 * to animate into the detail state, and onEnter animates back to the list. isTransitioning blocks
 * taps and menu actions while either animation runs, and selectedCard stays set from a tap until
 * onEnter's animation completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.ViewModels;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.ViewModels;
using Cyteno.Core;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using com.cyrodor.wallet.core.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static com.cyrodor.wallet.core.Implementations.LocalWalletAPI;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletPage : com.cyrodor.Access.UI.Pages.ContentPage, ITransitionListener
    {
        /// <summary>
        /// The single permit is static, so every WalletPage instance shares it; updateCardList and
        /// clearCardList both hold it while they change CardList.
        /// </summary>
        protected static readonly SemaphoreSlim Locker = new SemaphoreSlim(1, 1);

        public WalletPage() : base(false)
        {
            CardList = new List<CardItemView>();
            // Used as the animation length in milliseconds for both the enter and the return
            // transitions.
            platformDuration = 400;
            platformEasing = Easing.SpringOut;
            ((NavigationPage) AppContainer.Navigation.NavigationPage).BarTextColor = Xamarin.Forms.Color.White;
            BackgroundColor = Color.WalletPageBackgroundColor;
            
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                MainPage.RefreshColor = Xamarin.Forms.Color.White;
            }
            
            // The lambda reads the ViewModel property when the event fires, so it uses whichever
            // view model is bound at that moment.
            Draritia.Core.Application.LanguageChanged += (sender, e) => ViewModel.RefreshDataAndCheckLocation();
            AppContainer.CurrentBluetoothPowerChanged += BluetoothPowerChangedHandle;
        }

        protected override async void BluetoothPowerChangedHandle(bool status)
        {
            // When power goes off on a device that supports the BLE channel and the turn-on page
            // is not already shown, a warning is shown and the base handler is skipped; every
            // other case goes to the base handler.
            if (!status && AccessControl.LeashingManager.isSupportBleChannel() &&
                !BleController.IsTurnOnPageShown())
            {
                await showBleWarning();
                return;
            }
            
            base.BluetoothPowerChangedHandle(status);
        }

        private CardItemView getCardItemElement(long id)
        {
            // Returns the first CardItemView in the layout with this ID, or null. Callbacks use
            // the null result to ignore cards that are not laid out.
            var cardView = MainAbsoluteLayout.Children
                .Where(i => i is CardItemView)
                .FirstOrDefault(i => (i as CardItemView).ID == id);
            return cardView as CardItemView;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other binding context leaves the previous ViewModel and callbacks in place.
            if (!(BindingContext is WalletPageViewModel viewModel))
                return;

            ViewModel = viewModel;

            ViewModel.OnUpdateCardItems = updateCardList;
            ViewModel.OnValidateCardData = validateCardData;
            ViewModel.OnConnecting = (id, isConnecting) =>
            {
                getCardItemElement(id)?.ShowLoadingIndicator(isConnecting);
            };
            ViewModel.OnShowActivityText = (id, text) => { getCardItemElement(id)?.ShowActivityText(text); };
            // ReOrderCard is static, so the handler of the most recently bound page replaces any
            // earlier one.
            ReOrderCard = ViewModel.OnReOrderCard;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // With no selected card, the list is rebuilt only after the first allocation (oldWidth
            // > 0) and only when the width really changed.
            if (selectedCard is null)
            {
                //service will emit device size when return from other app, that will cause infinity loop
                //to fix it, to update only when size changed
                if (Math.Abs(oldWidth - width) > 0.01 && oldWidth > 0 && !BleController.IsTurnOnPageShown())
                    updateCardList();
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                // On tablets the selected card is resized to 90% of the page width and childScale
                // of its height, e.g. 1000 by 700 gives 900 by 560.
                if (Math.Abs(oldWidth - width) > 0.01 || Math.Abs(oldHeight - height) > 0.01)
                    selectedCard?.UpdateCardSize(width * 0.9, height * childScale);
            }

            // These values are the previous size for the next allocation and for the width check
            // in updateCardList.
            oldWidth = width;
            oldHeight = height;
        }
        
        private void removeCardItemView(long id)
        {
            var cardView = MainAbsoluteLayout.Children
                .Where(i => i is CardItemView)
                .FirstOrDefault(i => (i as CardItemView).ID == id);

            // The view is removed on the main thread; CardList itself is not changed here.
            if (cardView != null && MainAbsoluteLayout.Children.Contains(cardView))
            {
                CoreAPI.Utils.RunInMainThread(() =>
                {
                    MainAbsoluteLayout.Children.Remove(cardView);
                });
            }
        }

        /// <summary>
        /// Waits for the permit synchronously. Without forceClear, only the views leave the layout
        /// and CardList keeps its items.
        /// </summary>
        private void clearCardList(bool forceClear = false)
        {
            try
            {
                Locker.Wait();
                foreach (var item in CardList)
                {
                    removeCardItemView(item.ID);
                }

                if (forceClear)
                    CardList.Clear();
                
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "clearCardList() exception", e);
            }
            finally
            {
                Locker.Release();
            }
        }
        
        private void validateCardData(IList<WalletCardData> items)
        {
            Log.Debug(TAG, $"current card item count = {CardList?.Count}");
            // Only counts are compared: 3 shown cards and 3 items return here, while 3 and 4
            // rebuild. A null items never matches, and updateCardList then falls back to
            // ViewModel.GetCardData.
            if (CardList?.Count == items?.Count)
            {
                //validation OK, no need update
                return;
            }

            Log.Debug(TAG, $"data not match, update data");
            updateCardList(items);
        }

        protected virtual async void updateCardList(IList<WalletCardData> items = null)
        {
            // The permit taken here is released on exactly one path below: in the worker loop,
            // after it, in its finally block, or in the else branch.
            await Locker.WaitAsync();
            var localSource = new List<WalletCardData>(LocalWalletRepo.GetWalletCardData());
            var remoteSource = items ?? new List<WalletCardData>(ViewModel.GetCardData());

            var needReorder = localSource.Count() != localSource.Count(x => x.Position >= 0);

            // Sorted by Position so that i follows the order of Position.
            localSource = localSource.OrderBy(c => c.Position).ToList();

            // update number of empty card to display
            ViewModel.ShowEmptyView = store_transport.external_cards_visible && localSource.Count <= 0;

            // An empty CardList means every card must be laid out again.
            var needToUpdateWholeList = CardList.Count <= 0;
            var widthChanged = Math.Abs(oldWidth - Width) > 0.1;

            var selectedIndex = 0;
            var tmpSource = new List<CardItemView>();
            var corner = 20;
            var bottom = 20;
            var parentWidth = Width;
            var cardHeight = getHeight(parentWidth) * childScale;
            // The height of the first existing card is compared with the newly computed height; an
            // empty list compares against 0, so any positive height counts as changed.
            var cardHeightChanged = Math.Abs(cardHeight - (CardList?.FirstOrDefault()?.HeightRequest ?? default)) > 0.1;

            var needReArrangeCardList = widthChanged || cardHeightChanged;

            Log.Debug(TAG, $"update items: card width={parentWidth}, card height={cardHeight}, widthChanged={widthChanged}, cardHeightChanged={cardHeightChanged}, childScale={childScale}");

            for (int i = 0; i < localSource.Count; i++)
            {
                // update data
                WalletCardData item = localSource?[i];
                var remoteCredential = remoteSource.FirstOrDefault(c => c.ID == item.ID);
                // Each local card takes the credential, QR token and updated time from the remote
                // entry with the same ID; with no match it receives nulls and a default time.
                item.update((remoteCredential?.Credential, remoteCredential?.QRToken, remoteCredential?.UpdatedTime ?? default));
                
                CardItemView card;
                var existedCard = CardList.FirstOrDefault(c => c.ID == item.ID);
                
                // New cards get a copy of the data. Any new card forces the whole list to be laid
                // out again.
                if (existedCard is null)
                {
                    //create new item
                    var cardItem = new WalletCardData(item);
                    card = CardItemView.Initialize(cardItem);
                    card.CardHeight = cardHeight;
                    needToUpdateWholeList = true;
                }
                else
                {
                    card = existedCard;
                    card.update();
                }
                card.OnCardTapped = OnCardTapped;
                // Cards are spaced by card height plus the 20 gap, after the 20 top margin. For
                // example, a cardHeight of 200 and Position 2 give 20 + 2 * 220 = 460.
                card.Position = bottom + localSource[i].Position * (corner + cardHeight);
                if (needReArrangeCardList)
                    setCardScale(card, (bottom + i * (corner + cardHeight)) / scrolledY > 0.3 ? 0.8 : 1.0);
                tmpSource.Add(card);

                // If the selected card is still listed, the page returns from the detail view to
                // the list and that card is shown at full scale.
                if (selectedCard?.Data.ID == item.ID)
                {
                    selectedIndex = i;
                    onEnter(new TransitionProps());
                    setCardScale(card, 1);
                }
            }

            // CardList is replaced when the layout geometry changed or a card was added, so new
            // cards are kept in CardList as well as in the layout.
            if (needReArrangeCardList || needToUpdateWholeList)
            {
                foreach (var card in CardList)
                {
                    // Cards that are absent from the new local data are removed from the layout
                    // before CardList is replaced.
                    if (!tmpSource.Any(showedCard => showedCard.ID == card.ID))
                    {
                        Log.Debug(TAG, $"remove card[{card.ID},{card.Data.CredentialSubjectType}], localSource count{localSource.Count}, {localSource.FirstOrDefault()?.ID}");
                        removeCardItemView(card.ID);
                    }
                }

                CardList.Clear();
                CardList.AddRange(tmpSource);
            }

            if (needReArrangeCardList || needToUpdateWholeList)
            {
                var lockReleased = false;
                try
                {
                    // The layout loop runs on a worker thread, and each card is added on the main
                    // thread.
                    await CoreAPI.RunOnWorkingThread(() =>
                    {
                        foreach (var card in tmpSource)
                        {
                            var viewIndex = CardList.IndexOf(card);
                            // After a geometry change every card is laid out again; otherwise only
                            // cards that are not yet in the layout are added.
                            if (needReArrangeCardList || !MainAbsoluteLayout.Children.Any(c =>
                            {
                                if (c.GetType() == typeof(CardItemView))
                                {
                                    var view = c as CardItemView;
                                    return view.ID == card.ID;
                                }

                                return false;
                            }))
                            {
                                // The permit is released before the first main-thread layout, so
                                // other updates can run while this loop is still adding views. The
                                // lockReleased flag stops the permit being released twice.
                                if (!lockReleased)
                                {
                                    lockReleased = true;
                                    Locker.Release();
                                }

                                // Wait blocks the worker until this card is added, so cards enter
                                // the layout in the order of tmpSource.
                                Device.InvokeOnMainThreadAsync(async () =>
                                               {
                                                   layoutCard(card);
                                                   card.AddLongPress();
                                               }).Wait();
                            }
                            else
                            {
                                Log.Debug(TAG, $"ignore when layout existed :[{card.ID},{card.Data.CredentialSubjectType},{viewIndex}], uuid = {card.getUUID()}");
                            }
                        }

                        if (needToUpdateWholeList || widthChanged)
                        {
                            // Two 20 margins plus one card-and-gap step per card; for example, 3
                            // cards of height 200 give 40 + 3 * 220 = 700.
                            var heightRequest = bottom * 2 + CardList.Count * (corner + cardHeight);
                            CoreAPI.Utils.RunInMainThread(() =>
                            {
                                Log.Debug(TAG, $"to update list height={heightRequest}");
                                CardListScrollView.HeightRequest = heightRequest;
                                ViewModel.IsRefreshing = false;
                            });
                        }
                        // Reached when no card needed a layout, so the permit is still held.
                        if (!lockReleased)
                        {
                            lockReleased = true;
                            Locker.Release();
                        }
                    });
                }
                finally
                {
                    // Releases the permit if the worker action threw before releasing it.
                    if (!lockReleased)
                    {
                        lockReleased = true;
                        Locker.Release();
                    }
                }
            }
            else
            {
                // Nothing was added or moved, so the height is set directly on the current thread
                // and the permit is released.
                CardListScrollView.HeightRequest = bottom * 2 + CardList.Count * (corner + cardHeight);
                ViewModel.IsRefreshing = false;
                Locker.Release();
            }
        }

        private void OnCardTapped(object obj)
        {
            // Taps during an animation are ignored, so selectedCard cannot change in the middle of
            // a transition.
            if (!(obj is CardItemView dataItem) || isTransitioning) return;

            selectedCard = dataItem;

            var card = selectedCard.GetData();
            ViewModel.SelectedPosition = CardList.IndexOf(dataItem);
            var cards = updateCardDataForDetail(card);
            // The detail area is sized to the largest of the front and back cards.
            var detailHeight = cards.Max(e => e.CardHeight);
            var detailWidth = cards.Max(e => e.CardWidth);

            var transitionProps = new TransitionProps
            {
                data = card,
                origin = new Rectangle(dataItem.Bounds.X, dataItem.Bounds.Y, card.CardWidth, card.CardHeight),
                target = new Rectangle(0, 0, detailWidth, detailHeight),
                backgroundColor = BackgroundColor
            };
            // initY is negative. For example, a target height of 250 gives initHeight 200 and
            // initY -25, so the carousel moves up by half the height it loses, and the indicators
            // and details move up by 60 to -40.
            initHeight = transitionProps.target.Height * childScale;
            initY = (initHeight - transitionProps.target.Height) / 2;
            
            if (Device.RuntimePlatform == Device.iOS)
                CarouseCardView.HeightRequest = transitionProps.target.Height + 30;
            CarouseCardView.Scale = childScale;
            CarouseCardView.TranslationY = initY;
            IndicatorsControl.TranslationY = initY * 2 + 10;
            CardDetailView.TranslationY = initY * 2 + 10;


            var detailPageViewModel = new WalletCardItemDetailViewModel(card)
            {
                OnLicenseAgreementDismiss = async agree =>
                {
                    // After the licence is accepted, the data is reloaded and each carousel card
                    // takes its fresh credential and redraws its overlay.
                    if (agree)
                    {
                        await ViewModel.LoadData(false, false, false);
                        foreach (var item in cards)
                        {
                            item.Credential = ViewModel.GetCardData(item.ID).Credential;
                            item.updateOverlay();
                        }
                    }
                }
            };
            
            CardDetailView.BindingContext = detailPageViewModel;
            // Later refreshes of this card on the wallet page also update the open detail view.
            ViewModel.OnUpdateCardItem = updateDetailViewWhenRefreshOnWalletPage;
            onExit(transitionProps);
        }

        private IList<WalletCardData> updateCardDataForDetail(WalletCardData data)
        {
            var cards = new List<WalletCardData> { data };

            // A back-side image adds a second carousel item built from the same credential; the
            // carousel always restarts at the front.
            if (!data.Credential.CardBackSideUrl.IsNullOrEmpty())
            {
                cards.Add(new WalletCardData(data.Credential, true));
            }

            ViewModel.CarouselItems = cards;
            ViewModel.CurrentIndex = 0;

            return cards;
        }

        private void updateDetailViewWhenRefreshOnWalletPage(WalletCardData data)
        {
            updateCardDataForDetail(data);
            AccessUtilities.TaskRunner.RunAndSuppressError(async () =>
            {
                await ((WalletCardItemDetailViewModel) CardDetailView.BindingContext).updateExternalWallet(true);
            });
        }

        private void layoutCard(CardItemView card)
        {
            // The X position is proportional, so 0.5 centres the card horizontally; the Y position
            // is the absolute card.Position.
            MainAbsoluteLayout.Children.Add(card,
                new Rectangle(0.5, card.Position, card.WidthRequest, card.HeightRequest),
                AbsoluteLayoutFlags.XProportional);
        }

        public async Task ShowContent(bool isShow = true)
        {
            await ViewModel.ShowContent(isShow);
        }

        protected override async Task doOneTime()
        {
            ViewModel.DoOneTime(Navigation);
            await base.doOneTime();
        }

        protected override async Task doAppearing()
        {
            
            // On appearing, the page broadcasts, marks the view model as appeared, runs the base
            // step, initialises the view model and then refreshes, in that order.
            BleController.Broadcast(false);
            ViewModel.IsAppeared = true;
            Log.Debug(TAG, "doAppearing()");

            await base.doAppearing();
            await ViewModel.Initialize();
            ViewModel.RefreshDataAndCheckLocation();
        }

        private void getSensorsForCarPlay()
        {
            // The sensor task starts only once per page; later calls return while _sensorsTask is
            // set.
            if (_sensorsTask != null)
                return;
            
            _sensorsTask = Task.Run(async () =>
            {
                getCarSensorsStatus();

                //init start sensor status
                carCircuitManager.BroadCast(false, processAfterDisConnect: false);
            });
        }

        protected override Task doDisappearing()
        {
            // Clears the view model's reorder and appeared state each time the page leaves the
            // screen.
            ViewModel.needReOrderFromDetails = false;
            ViewModel.IsAppeared = false;
            Log.Debug(TAG, "doDisappearing()");
            
            return base.doDisappearing();
        }

        private void EmailPhoneText_Tapped(object sender, EventArgs e)
        {
            ViewModel.SendEmailOrMakePhoneCall();
        }

        protected override Task<bool> doExceptionHandled(Exception error)
        {
            UtilsHelper.NetworkAndServerExceptHandle(error);
            
            return base.doExceptionHandled(error);
        }

        /// <summary>
        /// Returns from the detail view to the list. Other cards slide back and fade in during the
        /// last 80% of the timeline, while the selected card returns to scale 1 and its place over
        /// the whole duration.
        /// </summary>
        public void onEnter(TransitionProps props)
        {
            isTransitioning = true;
            onDetailExit();
            var animation = new Animation();

            selectedCard.Opacity = 1;

            foreach (var view in MainAbsoluteLayout.Children)
            {
                if (view != selectedCard)
                {
                    var translateUpAnim = new Animation(v => view.TranslationY = v, view.TranslationY, 0, Easing.Linear);
                    var fadeInAnim = new Animation(v => view.Opacity = v, view.Opacity, 1, Easing.Linear);
                    animation.Add(0.2, 1, translateUpAnim);
                    animation.Add(0.2, 1, fadeInAnim);
                }
            }

            var scaleUpAnim = new Animation(v => selectedCard.TranslationY = v, selectedCard.TranslationY, 0,
                platformEasing);
            var translateUpAnim1 =
                new Animation(v => selectedCard.Scale = v, selectedCard.Scale, 1, platformEasing);
            animation.Add(0, 1, scaleUpAnim);
            animation.Add(0, 1, translateUpAnim1);

            animation.Commit(this,
                "shared_element_return",
                3u,
                platformDuration,
                null,
                (d, b) =>
                {
                    // Completion clears the selection and restores the list app bar; only then are
                    // taps accepted again.
                    selectedCard = null;
                    updateAppBar();
                    isTransitioning = false;
                });

            AnimationHelper.ValueAnimation(this,
                Color.GreyBackground,
                Color.WalletPageBackgroundColor,
                target => BackgroundColor = target,
                platformDuration,
                Easing.Linear);
        }

        public void onExit(TransitionProps props)
        {
            isTransitioning = true;
            var parentAnim = new Animation();
            // Layout children before the selected card move up by their bottom edge (Y + Height),
            // and children after it move down by the same amount; all of them fade out.
            var reverse = true;

            foreach (var view in MainAbsoluteLayout.Children)
            {
                if (view == selectedCard)
                {
                    reverse = false;
                    continue;
                }

                var translateUpAnim = new Animation(v => view.TranslationY = v, 0,
                    reverse ? -(view.Height + view.Y) : (view.Height + view.Y), Easing.Linear);
                var fadeOutAnim = new Animation(v => view.Opacity = v, 1, 0, Easing.Linear);
                parentAnim.Add(0, 1, translateUpAnim);
                parentAnim.Add(0, 1, fadeOutAnim);
            }

            var scaleDownAnim = new Animation(v => selectedCard.Scale = v, 1, childScale, platformEasing);
            // Scaling around the centre moves the card's top down by half of its lost height. With
            // scrolledY 300, origin Y 460 and height 200: 300 - (460 + 0.5 * 200 * 0.2) = -180,
            // which puts the visible top at 460 + 20 - 180 = 300, the scroll offset.
            var middle = (scrolledY - (props.origin.Y + 0.5 * props.origin.Height * (1 - childScale)));
            var translateDownAnim = new Animation(v => selectedCard.TranslationY = v, 0, middle, platformEasing);
            parentAnim.Add(0, 1, scaleDownAnim);
            parentAnim.Add(0, 1, translateDownAnim);

            CoreAPI.Utils.RunInMainThread(() =>
            {
                AnimationHelper.ValueAnimation(this,
                    props.backgroundColor,
                    Color.GreyBackground,
                    target => BackgroundColor = target,
                    platformDuration,
                    Easing.Linear);

                parentAnim.Commit(this,
                    "shared_element_enter",
                    3u,
                    platformDuration,
                    null,
                    (d, b) =>
                    {
                        // The detail view is shown only after the animation completes, and then
                        // the app bar switches to the detail icons.
                        onDetailEnter(props);
                        updateAppBar();
                        isTransitioning = false;
                    });
            });
        }

        private void CardListScrollView_OnScrolled(object sender, ScrolledEventArgs e)
        {
            // Kept for onExit and updateCardList, which position and scale cards relative to the
            // list's scroll offset.
            scrolledY = e.ScrollY;
        }

        private void OnScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            if (selectedCard == null)
            {
                return;
            }

            var height = DetailScrollView.ContentSize.Height - DetailScrollView.Height;
            // percent is the fraction scrolled, capped at 0.3. For example, with initHeight 200
            // and initY -25, a half scroll gives 0.3, so the scale is 0.5 and TranslationY is -25
            // + 60 * 0.7 = 17.
            var percent = (e.ScrollY / height).Clamp(0.0, 0.3);
            var carouseHeightSize = initHeight - (initHeight * (1.0 - percent));
            CarouseCardView.Scale = childScale - percent;
            CarouseCardView.TranslationY = initY + (carouseHeightSize * (1 - percent));
        }

        private void onSwipeCard(object sender, PanCardView.EventArgs.UserInteractedEventArgs args)
        {
            if (selectedCard == null || !(sender is PanCardView.CardsView))
                return;

            if (args.Status == PanCardView.Enums.UserInteractionStatus.Started)
            {
                // Records in ticks when the swipe started, so it can be compared with the card's
                // own last action time when the swipe ends.
                LastActionTime = DateTime.UtcNow.Ticks;
            }

            if (args.Status != PanCardView.Enums.UserInteractionStatus.Ending)
            {
                return;
            }

            // A swipe that started before the card's last action is ignored.
            if (LastActionTime < selectedCard.GetData().LastActionTime)
            {
                return;
            }

            // Only a swipe on the first carousel item with Diff above 30 returns to the list.
            if (args.Index == 0 && args.Diff > 30)
            {
                onEnter(new TransitionProps());
            }
        }

        private void updateAppBar()
        {
            // The bar fades in over 200 ms each time the icons change.
            AppBar.Opacity = 0;
            AppBar.FadeTo(1, 200);

            if (selectedCard != null)
            {
                // While a card is selected, the back and history icons are shown and the flyout
                // gesture is off; the list shows the menu and add icons instead.
                ViewModel.LeftMenuIcon = "action_back_black.png";
                ViewModel.RightMenuIcon = "history_icon.png";
                ((MainPage) App.FlyoutMain).IsGestureEnabled = false;
            }
            else
            {
                ((MainPage) App.FlyoutMain).IsGestureEnabled = true;
                ViewModel.LeftMenuIcon = "action_menu_white.png";
                ViewModel.RightMenuIcon = "action_add_white.png";
            }
        }

        private void onLeftMenuClicked(object sender, EventArgs e)
        {
            if (isTransitioning)
                return;

            // In the detail view the left button acts as back. Otherwise it opens the flyout, and
            // on iOS tablets it toggles the flyout.
            if (selectedCard != null)
            {
                onEnter(new TransitionProps());
                return;
            }

            var mainPage = ((MainPage) App.FlyoutMain);
            if (mainPage == null)
                return;

            if (Device.Idiom == TargetIdiom.Tablet && Device.RuntimePlatform == Device.iOS)
            {
                mainPage.IsPresented = !mainPage.IsPresented;
            }
            else
            {
                mainPage.IsPresented = true;
            }
        }

        private async void onRightMenuClicked(object sender, EventArgs e)
        {
            if (isTransitioning)
                return;

            if (selectedCard == null)
            {
                // The button is disabled until self-enrolment finishes, which stops repeated taps
                // from starting it again.
                await CoreAPI.Utils.RunInMainThread(async () =>
                {
                    View button = sender as View;

                    if (button == null) return;

                    button.IsEnabled = false;
                    await ViewModel.SelfEnroll(Navigation);
                    button.IsEnabled = true;
                });
            }
            else
            {
                // isShowingOtherPage blocks a second log page while the modal push is awaited.
                if (isShowingOtherPage)
                    return;

                var credential = selectedCard?.GetData().Credential;

                if (credential is null)
                    return;

                try
                {
                    isShowingOtherPage = true;
                    var logPage = new EventLogPage(credential) {PageTitle = TranslatorUtils.Resources.TranslationData.REPORT};
                    await CoreAPI.Utils.RunInMainThread(async () =>
                    {
                        await Navigation.PushModalAsync(logPage);
                    });
                }
                finally
                {
                    isShowingOtherPage = false;
                }
            }
        }
        private void onDetailEnter(TransitionProps props)
        {
            if (selectedCard == null)
                return;

            ViewModel.IsCardDetailsShowed = true;

            // On Android the two views also switch visibility; other platforms switch only their
            // opacity.
            if (Device.RuntimePlatform == Device.Android)
            {
                MainPage.IsVisible = false;
                DetailRefreshView.IsVisible = true;
                CarouseCardView.HeightRequest = props.target.Height + 30;
            }

            MainPage.Opacity = 0;
            DetailRefreshView.Opacity = 1;

            IndicatorsControl.Opacity = 0;
            IndicatorsControl.FadeTo(1, 100);
            CardDetailView.Opacity = 0;
            CardDetailView.FadeTo(1, 200);
        }

        private void onDetailExit()
        {
            // Clearing the carousel and scrolling back to the top mean the next card opens with a
            // fresh detail view.
            ViewModel.CarouselItems = null;
            ViewModel.IsCardDetailsShowed = false;

            if (Device.RuntimePlatform == Device.Android)
            {
                MainPage.IsVisible = true;
                DetailRefreshView.IsVisible = false;
            }

            MainPage.Opacity = 1;
            DetailRefreshView.Opacity = 0;
            DetailScrollView.ScrollToAsync(0, 0, false);
        }

        private async void onDetailRefreshing(object sender, EventArgs e)
        {
            // The refresh indicator stays on while the detail view model updates the external
            // wallet.
            ViewModel.IsDetailRefreshing = true;
            await ((WalletCardItemDetailViewModel) CardDetailView.BindingContext).updateExternalWallet(true);
            ViewModel.IsDetailRefreshing = false;
        }

        // The members below are used above.
        private const string TAG = nameof(WalletPage);

        /// <summary>
        /// The scale of the cards in the list and of the card whose detail is shown (the comment in
        /// onExit works its example with 0.8).
        /// </summary>
        private readonly double childScale = 0.8;

        /// <summary>
        /// The card views in display order; updateCardList replaces its contents and OnCardTapped
        /// uses its index as the selected position.
        /// </summary>
        private readonly List<CardItemView> CardList;
        private readonly uint platformDuration;
        private readonly Easing platformEasing;

        public WalletPageViewModel ViewModel { get; private set; }

        /// <summary>
        /// Moves a credential's card to the front (UIService.ReOrderCard hands it on here).
        /// </summary>
        public static Action<BuildingAccess> ReOrderCard { get; set; }

        /// <summary>
        /// Set by OnCardTapped and cleared when onEnter's animation completes; many handlers use it
        /// to tell the list state from the detail state.
        /// </summary>
        private CardItemView selectedCard;
        private double oldWidth;
        private double oldHeight;
        private double scrolledY;
        private double initHeight;
        private double initY;
        private bool isTransitioning;
        private bool isShowingOtherPage;
        /// <summary>
        /// Start time of the current swipe, in ticks from DateTime.UtcNow.
        /// </summary>
        private long LastActionTime;
        /// <summary>
        /// Once set, getSensorsForCarPlay returns without starting another task.
        /// </summary>
        private Task _sensorsTask;

        /// <summary>
        /// The full height of a card in a list of this width: the width less the list padding on
        /// both sides, at the card image's ratio.
        /// </summary>
        private double getHeight(double parentWidth)
        {
            // Divides the width left after padding on both sides by the card image ratio.
            return (parentWidth - WalletCardData.CARD_LIST_PADDING * 2) / WalletCardData.IMG_CARD_RATIO;
        }

        private void setCardScale(CardItemView card, double scale)
        {
            card.Scale = scale;
        }
    }
}
