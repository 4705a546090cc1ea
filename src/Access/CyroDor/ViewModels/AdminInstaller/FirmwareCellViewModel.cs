/*
 * Wraps a Firmware model for a list cell and exposes its name and description as bindable display
 * values.
 */
using com.cyrodor.Access.ViewModels;
using Xamarin.Forms;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller
{
    public class FirmwareCellViewModel : CellViewModel
    {
		/// <summary>
		/// The name and description are copied once, so the setters change only the display values
		/// and never Data.
		/// </summary>
		public FirmwareCellViewModel(Models.Firmware firmware)
        {
            this.Data = firmware;
            this.firmwareName = firmware.Name;
            this.firmwareDescription = firmware.Description;
        }
        string firmwareName;
        string firmwareDescription;

        /// <summary>
        /// The wrapped model, set once in the constructor.
        /// </summary>
        public Models.Firmware Data { get; }

        public string FirmwareName
        {
            get { return this.firmwareName; }
            set
            {
                this.firmwareName = value;
                this.NotifyPropertyChanged("FirmwareName");
            }
        }

        public string FirmwareDescription
        {
            get { return this.firmwareDescription; }
            set
            {
                this.firmwareDescription = value;
                this.NotifyPropertyChanged("FirmwareDescription");
            }
        }
    }
}
