/*
 * Binds a reader to a view section that shows and edits its auto-disconnect setting as a positive
 * number, while the reader stores the setting negated. Assigning IReader goes through the
 * OnPropertyChanged override into initSection. initSection loads the value and decides visibility
 * from IsAutoDisconnect. Later edits to AutoDisconnectValue write back to the reader and refresh
 * the title.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.BL.Managers.Helper;
using System.Net.Http;
using System.Net.Http.Headers;
using Polly;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoDisconnectSection : ContentView, INotifyPropertyChanged
    {
        /// <summary>
        /// Two-way binding lets the page push a reader in. No change callback is given here, so
        /// reacting to a new reader depends on the OnPropertyChanged override below.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create(nameof(IReader), typeof(Reader), typeof(AutoDisconnectSection), default(Reader), BindingMode.TwoWay);
        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        float autoDisconnectValue;
        public float AutoDisconnectValue
        {
            get { return autoDisconnectValue; }
            set
            {
                autoDisconnectValue = value;
                if (IReader != null)
                {
                    // The reader keeps the value negated as an sbyte: entering 70 stores -70, and
                    // 65.7 is truncated toward zero to -65. The field only holds -128 to 127.
                    IReader.AutoDisconnect = (sbyte)(-this.autoDisconnectValue);
                    // The title shows the magnitude with a leading minus, so a value of 70 gives
                    // the translated label followed by " : -70". Both writes are skipped while no
                    // reader is bound, so only the local value changes.
                    AutoDisconnectTitle = String.Format(TranslationData.SENSOR_AUTO_DISCONNECT + " : -{0}", this.autoDisconnectValue);
                }
                OnPropertyChanged();
            }
        }

        string autoDisconnectTitle;
        public string AutoDisconnectTitle
        {
            get { return autoDisconnectTitle; }
            set { autoDisconnectTitle = value; OnPropertyChanged(); }
        }

        bool isShowAutoDisconnect;
        public bool IsShowAutoDisconnect
        {
            get { return isShowAutoDisconnect; }
            set { isShowAutoDisconnect = value; OnPropertyChanged(); }
        }

        #region Override
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Setting the bindable IReader raises a change named IReader. That change is the hook
            // that reloads the section for the new reader before listeners are notified.
            if (propertyName == nameof(IReader)) initSection();
            base.OnPropertyChanged(propertyName);
        }
        #endregion

        #region Init Interface
        public AutoDisconnectSection()
        {
            InitializeComponent();
        }
        #endregion

        #region local function

        void initSection()
        {
            if (IReader == null) return;
            // Negates the stored value back to a positive display number, so -70 becomes 70. This
            // goes through the setter, so the reader value and the title are rewritten as well.
            AutoDisconnectValue = -IReader.AutoDisconnect;
            IsShowAutoDisconnect = this.IsAutoDisconnect();
        }

        public bool IsAutoDisconnect()
        {
            const string SLBLE = "SLBRE";
            var isSupport = false;
            var serNumber = IReader.Serial;

            // When the serial equals this constant, support is decided from the advertised name
            // alone. Otherwise it comes from the card format of the active user's card system that
            // matches the reader.
            if (string.Equals(serNumber, "0000000000000000"))
            {
                isSupport = IReader.FullAdvertisedName.ToUpper().Contains(SLBLE);
            }
            else
            {
                // If any link in this chain is missing (no card systems, no match, no format),
                // isSupport stays false.
                var activeCardSystem = this.GetActiveUser().CardSystems?.Get(IReader.CardSystemID);
                var cardFormat = activeCardSystem?.CardFormat?.TypeMapped;
                if (cardFormat != null)
                {
                    isSupport = ReaderManagerHelper.isSupportPki(cardFormat, IReader);
                }
            }

            return isSupport;
        }

        #endregion
    }
}
