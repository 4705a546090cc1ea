/*
 * Shows one wallet card bound to a WalletCardData and turns touches on it into actions. The
 * binding context fills Data, ID and Position and refreshes the card's overlay. A tap hands the
 * view to the OnCardTapped callback. A long press, if attached, dims the shadow and opens the door
 * through Data.openDoor. The tap-effect command flashes the shadow off for 200 ms. The
 * ShowLoadingIndicator, ShowActivityText and UpdateCardSize helpers write straight to Data, so
 * they need a binding context first.
 */
using System;
using com.cyrodor.wallet.core.Models;
using Draritia.Core.UI.Utils;
using Newtonsoft.Json;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardItemView : ContentView
    {
        public static readonly BindableProperty OnCardItemTappedEffectProperty = BindableProperty.Create(
            nameof(OnCardItemTappedEffectCommand), typeof(System.Windows.Input.ICommand),
            typeof(com.cyrodor.Access.UI.Pages.WalletCardDetailPage), null, propertyChanged: null);


        public long ID { get; private set; }
        public double Position { get; set; }

        public Action<object> OnCardTapped { get; set; }
        public WalletCardData Data { get; set; }

        /// <summary>
        /// Starts at 0.3; the tap and long-press paths set it to 0 and later back to 0.3, and each
        /// change raises PropertyChanged for the XAML bindings.
        /// </summary>
        double shadowOpacity = 0.3;
        public double ShadowOpacity
        {
            get => shadowOpacity;
            set
            {
                shadowOpacity = value;
                OnPropertyChanged(nameof(ShadowOpacity));
            }
        }
        public Thickness ImagePaddingShadow => new Thickness(12d);

        public System.Windows.Input.ICommand OnCardItemTappedEffectCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(OnCardItemTappedEffectProperty);
            set
            {
                SetValue(OnCardItemTappedEffectProperty, value);
                OnPropertyChanged(nameof(OnCardItemTappedEffectCommand));
            }
        }

        /// <summary>
        /// Set when a long press begins; the tap-effect command clears it again.
        /// </summary>
        bool isLongPress
        {
            get;
            set;
        } = false;

        /// <summary>
        /// The parameterless form always attaches the long press.
        /// </summary>
        public CardItemView() :this(true)
        {
        }

        public CardItemView(bool addLongPress)
        {
            InitializeComponent();

            // The view passes itself as the command parameter, so cardTapped does not depend on
            // what the gesture reports.
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command<object>(cardTapped),
                CommandParameter = this
            });

            if (addLongPress)
            {
                AddLongPress();
            }

            // Each run hides the shadow, waits 200 ms and restores 0.3, so the shadow blinks about
            // a fifth of a second per tap.
            OnCardItemTappedEffectCommand = new Command(async () =>
            {
                if (isLongPress)
                {
                    isLongPress = false;
                }
                ShadowOpacity = 0d;
                await Task.Delay(200);
                ShadowOpacity = 0.3d;
            });

        }

        public void AddLongPress()
        {
            this.AddLongPressedEffect(new Command<object>(cardLongTapped), this);
        }

        private void cardTapped(object data)
        {
            OnCardTapped?.Invoke(this);
        }

        /// <summary>
        /// A bool argument carries the press state: true opens the door and leaves the shadow
        /// hidden until a false arrives, and false only restores the shadow. Any other argument
        /// opens the door without touching the shadow.
        /// </summary>
        protected virtual async void cardLongTapped(object obj)
        {
            if (obj is bool)
            {
                bool status = (bool)obj;
                if (status)
                {
                    isLongPress = true;
                    ShadowOpacity = 0d;

                    await doManualOpenDoor();
                }
                else
                {
                    ShadowOpacity = 0.3d;
                }
            }
            else
            {
                // Manually open card
                await doManualOpenDoor();
            }
        }

        async Task doManualOpenDoor()
        {
            // Exceptions from openDoor are logged in the handler, which returns a completed true
            // task, so a failed open does not reach the gesture handler. The 100 ms delay runs
            // only after a successful open.
            await AccessUtilities.TaskRunner.RunAndHandleError(async () =>
            {
                Log.Debug("CardViewItem", "Manually OpenDoor()");
                await Data.openDoor();
                await Task.Delay(100);

            }, (ex) => {
                Log.Exception("CardViewItem", "Manually OpenDoor() exception:", ex);
                return Task.FromResult(true);
            });
        }

        /// <summary>
        /// Shows/Hides the Activity indicator spinner
        /// </summary>
        public void ShowLoadingIndicator(bool isConnecting)
        {
            Data.Connecting = isConnecting;
        }


        public void ShowActivityText(string text)
        {
            Data.ActivityText = text;
        }

        /// <summary>
        /// A context that is not WalletCardData leaves the earlier Data, ID and Position in place.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            WalletCardData vm = BindingContext as WalletCardData;
            if (vm == null)
            {
                return;
            }

            Data = vm;

            ID = Data.ID;
            Position = Data.Position;

            Data.updateOverlay();
        }

        public WalletCardData GetData()
        {
            return Data;
        }

        private async void OnDESFireWarningClicked(object sender, EventArgs e)
        {
            await com.cyrodor.Access.UI.Utils.Toast.Error(445, TranslatorUtils.Resources.TranslationData.ERROR, TranslatorUtils.Resources.TranslationData.SYNC_CREDENTIAL_DATA_ERROR);
        }

        public void UpdateCardSize(double width, double height)
        {
            Data.updateSize(width, height);
        }

        /// <summary>
        /// A card view for the wallet list; its long press is added once it stands in the layout.
        /// </summary>
        public static CardItemView Initialize(WalletCardData data)
        {
            // Built without the long press, so the caller must call AddLongPress once the card is
            // in the layout.
            return new CardItemView(false) { BindingContext = data };
        }

        /// <summary>
        /// The height the list gives the card; the card data keeps the same height for its image.
        /// </summary>
        public double CardHeight
        {
            get => HeightRequest;
            // While Data is null only HeightRequest changes; binding the data later does not copy
            // this height to it.
            set
            {
                HeightRequest = value;
                if (Data != null)
                    Data.CardHeight = value;
            }
        }

        /// <summary>
        /// Takes the ID, position and overlay again from the card data after it was updated.
        /// </summary>
        public void update()
        {
            // Does nothing before any card data is bound.
            if (Data == null) return;

            ID = Data.ID;
            Position = Data.Position;
            Data.updateOverlay();
        }

        public string getUUID()
        {
            // Returns the framework's element Id, not the card's ID property.
            return Id.ToString();
        }
    }
}
