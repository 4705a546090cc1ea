using com.cyrodor.Access.Models;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using com.cyrodor.Access.Models.ModelsExtension;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{/// <summary>
 /// Sensor header
 /// </summary>
    public partial class HeaderDeviceInfo : ContentView
    {public static readonly BindableProperty IReaderProperty =
            BindableProperty.Create(nameof(IReader), typeof(Reader),
                typeof(HeaderDeviceInfo), null, BindingMode.OneWay);

        /// <summary>
        /// The name, version and chip type fields are recomputed only when this property changes,
        /// not when the reader's own fields change.
        /// </summary>
        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);     set => SetValue(IReaderProperty, value);
        }public static readonly BindableProperty SensorNameProperty =
            BindableProperty.Create(nameof(SensorName), typeof(string),
                typeof(HeaderDeviceInfo), default(string), BindingMode.TwoWay);

        public string SensorName
        {
            get => (string)GetValue(SensorNameProperty);     set => SetValue(SensorNameProperty, value);
        }public static readonly BindableProperty SensorVersionProperty =
            BindableProperty.Create(nameof(SensorVersion), typeof(string),
                typeof(HeaderDeviceInfo), default(string), BindingMode.TwoWay);

        public string SensorVersion
        {
            get => (string)GetValue(SensorVersionProperty);     set => SetValue(SensorVersionProperty, value);
        }public static readonly BindableProperty ChipTypeNameProperty =
            BindableProperty.Create(nameof(ChipTypeName), typeof(string),
                typeof(HeaderDeviceInfo), default(string), BindingMode.TwoWay);

        public string ChipTypeName
        {
            get => (string)GetValue(ChipTypeNameProperty);     set => SetValue(ChipTypeNameProperty, value);
        }/// <summary>
         /// Default constructor
         /// </summary>
        public HeaderDeviceInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls when an application property is changed
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Only a change to IReader triggers a refresh of the three display values.
            if (propertyName is nameof(IReader))
            {
                initData();
            }

            base.OnPropertyChanged(propertyName);
        }
        private void initData()
        {
            // Setting IReader to null leaves the display values as they are. This assumes the
            // reader's name is non-null.
            if (IReader == null)
            {
                return;
            }
            SensorName = IReader.GetName().Trim();
            // A missing version becomes an empty string. Otherwise at most three components are
            // shown, for example 1.2.3 for 1.2.3.4.
            SensorVersion = IReader.Version == null ? string.Empty : IReader.Version.ToString(IReader.Version.Build < 0 ? 2 : 3);
            // The chip type is mapped from the hardware type through DeviceTypeHelper, so the
            // label follows that helper's naming.
            ChipTypeName = DeviceTypeHelper.GetDeviceTypeName(IReader.HardwareType);
        }

        /// <summary>
        /// The serial number of the reader the header shows (VirtualWalletParamsPage asks the
        /// EcoBadge credentials with it); null before a reader is set.
        /// </summary>
        public string TxtSerialNumber => IReader?.Serial;
    }
}
