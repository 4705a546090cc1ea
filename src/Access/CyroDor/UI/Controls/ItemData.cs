using System.ComponentModel;
using System.Runtime.CompilerServices;
using Cyrodor.ZalleRix.CardSimLib.Proto.Wifi;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    /// <summary>
    /// A row of the app's picker pages (used by GeneralPickerPage, GeneralMultiItemPickerPage,
    /// OneClickGeneralPickerPage, PickerWithLabel, OneClickPickerWithLabel, the sensor sections and
    /// their XAML): a title with an optional detail and icon, the selection mark the rows bind to,
    /// and for a scanned Wi-Fi network its signal.
    /// </summary>
    public class ItemData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ItemData()
        {
        }

        public ItemData(string text)
        {
            Text = text;
            Title = text;
        }

        public ItemData(string ssid, int rssi, WifiAuthenMode authenMode, int band) : this(ssid)
        {
            Signal = rssi;
            AuthenMode = authenMode;
            Band = band;
        }

        private int id;
        public int Id
        {
            get => id;
            set { id = value; NotifyPropertyChanged(); }
        }

        // The row's position in the list a multi-item picker was given.
        public int Index { get; set; }

        public string Text { get; set; }

        private string title;
        public string Title
        {
            get => title;
            set { title = value; NotifyPropertyChanged(); }
        }

        private string detail;
        public string Detail
        {
            get => detail;
            set { detail = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(ShownDetail)); }
        }

        public bool ShownDetail => !string.IsNullOrEmpty(Detail);

        private string iconPath;
        public string IconPath
        {
            get => iconPath;
            set { iconPath = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(ShownIcon)); }
        }

        public bool ShownIcon => !string.IsNullOrEmpty(IconPath);

        private bool selected;
        public bool Selected
        {
            get => selected;
            set
            {
                if (selected == value && !IsForceChanged) return;
                selected = value;
                NotifyPropertyChanged();
            }
        }

        // When set, Selected raises its change even when the value is the same, so a reused row redraws.
        public bool IsForceChanged { get; set; }

        public int Signal { get; set; }

        public WifiAuthenMode AuthenMode { get; set; }

        public int Band { get; set; }

        public override string ToString() => Title;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
