/*
 * Presents one Reader as a list cell. updateReader copies the reader's name, serial, hardware
 * type, version, install flag and signal data into bindable properties, and each property raises a
 * change notification when set. IsActive also drives other properties: it switches the cell text
 * colour and, when inactive, swaps the signal image for a zero-signal one. The same cell can be
 * refreshed by calling updateReader again with a newer reader object.
 */
using System;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller
{
    using Color = Xamarin.Forms.Color;

    public class InstallerCellViewModel : CellViewModel
    {
        /// <summary>
        /// Only updateReader assigns this, and only with a non-null reader.
        /// </summary>
        public Reader Reader { get; private set; }
        private string readerName;
        private string readerSerial;
        private string readerChipTypeName;
        private string readerRSSIImagePath;
        private bool readerInstalled;
        private double readerDistance;
        private int readerRSSI;
        private string readerRSSIText;
        private string readerVersion;
        private bool isActive;

        private Color selectedBackgroundColor = Color.Transparent;
        public Color SelectedBackgroundColor
        {
            get
            {
                return this.selectedBackgroundColor;
            }
            set
            {
                this.selectedBackgroundColor = value;
                NotifyPropertyChanged(nameof(SelectedBackgroundColor));
            }
        }
        public string ReaderName
        {
            get
            {
                return readerName;
            }
            set
            {
                readerName = value;
                NotifyPropertyChanged(nameof(ReaderName));
            }
        }

        public string ReaderSerial
        {
            get
            {
                return readerSerial;
            }
            set
            {
                readerSerial = value;
                NotifyPropertyChanged(nameof(ReaderSerial));
            }
        }

        public string ReaderChipTypeName
        {
            get
            {
                return readerChipTypeName;
            }
            set
            {
                readerChipTypeName = value;
                NotifyPropertyChanged(nameof(ReaderChipTypeName));
            }
        }

        public string ReaderRSSIImagePath
        {
            get
            {
                return readerRSSIImagePath;
            }
            set
            {
                readerRSSIImagePath = value;
                NotifyPropertyChanged(nameof(ReaderRSSIImagePath));
            }
        }

        public bool ReaderInstalled
        {
            get
            {
                return readerInstalled;
            }
            set
            {
                readerInstalled = value;
                NotifyPropertyChanged(nameof(ReaderInstalled));
            }
        }

        public double ReaderDistance
        {
            get
            {
                return readerDistance;
            }
            set
            {
                readerDistance = value;
                NotifyPropertyChanged(nameof(ReaderDistance));
            }
        }

        public int ReaderRSSI
        {
            get
            {
                return readerRSSI;
            }
            set
            {
                readerRSSI = value;
                NotifyPropertyChanged(nameof(ReaderRSSI));
            }
        }

        public string ReaderRSSIText
        {
            get
            {
                return readerRSSIText;
            }
            set
            {
                readerRSSIText = value;
                NotifyPropertyChanged(nameof(ReaderRSSIText));
            }
        }

        public string ReaderVersion
        {
            get
            {
                return readerVersion;
            }
            set
            {
                readerVersion = value;
                NotifyPropertyChanged(nameof(ReaderVersion));
            }
        }

        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                isActive = value;
                // Active cells use black and inactive ones the app's grey text colour.
                CellColor = isActive ? Color.Black : CyroDor.Color.GreyText;
                // When inactive, the current image is replaced by RSSI0.png. Setting the cell
                // active again keeps whatever path is set at that point, so the real signal image
                // only comes back on the next updateReader.
                ReaderRSSIImagePath = isActive ? ReaderRSSIImagePath : "RSSI0.png";
                NotifyPropertyChanged(nameof(IsActive));
            }
        }

        /// <summary>
        /// Backing field for CellColor; it holds the default Color value until IsActive is first
        /// set.
        /// </summary>
        private Color backgroundColor;
        public Color CellColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;
                NotifyPropertyChanged(nameof(CellColor));
            }
        }

        /// <summary>
        /// With a null reader the cell is left untouched: Reader stays null, IsActive stays false
        /// and CellColor keeps its default, because the IsActive setter never runs.
        /// </summary>
        public InstallerCellViewModel(Reader reader)
        {
            updateReader(reader);
        }

        public void updateReader(Reader reader)
        {
            // A later null update keeps the previous values instead of blanking an existing cell.
            if (reader == null)
            {
                return;
            }

            // Set before the image path is copied below, so the reader's own RSSI image replaces
            // any RSSI0.png left over from an inactive state.
            IsActive = true;
            Reader = reader;
            // Formats the version with at most three components, for example 2.4.1 from 2.4.1.7. A
            // null version is shown as empty.
            ReaderVersion = reader.Version == null ? string.Empty : reader.Version.ToString(reader.Version.Build < 0 ? 2 : 3);
            ReaderName = reader.GetName().Trim();
            ReaderSerial = reader.Serial;

            var hardwareName = reader.HardwareType.GetDeviceTypeName();
            // Empty when the hardware name is missing or equals the unidentified-sensor text.
            // Otherwise it gets a hyphen prefix, so a type name X becomes -X.
            ReaderChipTypeName = string.IsNullOrEmpty(hardwareName) || hardwareName == TranslationData.SENSOR_TYPE_NAME_UNIDENTIFIED ? string.Empty : $"-{hardwareName}";

            ReaderInstalled = reader.Installed;
            ReaderDistance = reader.Distance;
            ReaderRSSI = reader.RSSI;
            ReaderRSSIText = reader.RSSIText;
            ReaderRSSIImagePath = reader.RSSIImage;
        }
    }
}
