/*
 * Shows two pickers of LED states for a reader and maps the chosen pair to a single ConfigLed
 * value handed to SetResult. The constructor fills both option lists and resets the selections
 * through IsEnableLED before InitializeComponent builds the XAML, so bindings start from the
 * placeholder. UpdateCommand reads the two selections and maps them, while CancelClicked hands
 * SetResult null instead.
 */
using System;
using System.Collections.Generic;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class LedPage : BaseServicePage
    {
        public LedPage(Reader reader) : base(reader)
        {
            // Placeholder with value -1, which matches no case in UpdateCommand, so a picker left
            // unchosen yields no result.
            noneValue = new PickerValue(-1, ConfigLed.KeepCurrent.ToString(), false);
            iReader = reader;
            // Runs the IsEnableLED setter, which also sets both selections to the placeholder, so
            // noneValue must be assigned first.
            IsEnableLED = false;
            initPickerValue();

            InitializeComponent();
        }

        private void initPickerValue()
        {
            // UpdateCommand switches on these numeric values, not on list position: power offers
            // 4, 3 and 2, and connected offers 4, 3 and 1.
            PowerStateValues = new List<PickerValue>() {
                new PickerValue(4, ConfigLed.PowerSolid.ToString(), false),
                new PickerValue(3, ConfigLed.PowerBlink.ToString(), false),
                new PickerValue(2, ConfigLed.PowerOnBlink.ToString(), false)
            };

            ConnectedStateValues = new List<PickerValue>()
            {
                new PickerValue(4, ConfigLed.PowerSolid.ToString(), false),
                new PickerValue(3, ConfigLed.PowerBlink.ToString(), false),
                new PickerValue(1, ConfigLed.PowerOn.ToString(), false)
            };
        }


        public void CancelClicked(object sender, EventArgs e)
        {
            SetResult(null);
        }

        public bool IsEnableLED 
        {
            get { return isEnableLED; } 
            // Every toggle, on or off, resets both picker choices to the placeholder, so any
            // choice made before enabling is discarded.
            set { isEnableLED = value;
                PowerStateSelected = noneValue;
                ConnectedStateSelected = noneValue;
                OnPropertyChanged(nameof(IsEnableLED));
            } 
        }

        public IList<PickerValue> PowerStateValues
        {
            get { return powerStateValues; }
            set { powerStateValues = value; OnPropertyChanged(nameof(PowerStateValues)); }
        }

        public IList<PickerValue> ConnectedStateValues
        {
            get { return connectedStateValues; }
            set { connectedStateValues = value; OnPropertyChanged(nameof(ConnectedStateValues)); }
        }

        public PickerValue PowerStateSelected { get { return powerStateSelected; } set { powerStateSelected = value; OnPropertyChanged(nameof(PowerStateSelected)); } }
        public PickerValue ConnectedStateSelected { get { return connectedStateSelected; } set { connectedStateSelected = value; OnPropertyChanged(nameof(ConnectedStateSelected)); } }

        public System.Windows.Input.ICommand UpdateCommand
        {
            get
            {
                // A new Command is built on each read of this property.
                return new Command(async (sender) =>
                {
                    // While LED setting is disabled, the command does nothing and sets no result.
                    if (this.IsEnableLED)
                    {
                        // A null selection is treated like the placeholder and falls through the
                        // switch with no result.
                        var powerState = PowerStateSelected == null ? noneValue : PowerStateSelected;
                        var connectedState = ConnectedStateSelected == null ? noneValue : ConnectedStateSelected;

                        switch (connectedState.Value)
                        {
                            case 1: //PowerOn
                                // With connected value 1, only power values 2, 3 and 4 yield a
                                // result. Any other power value leaves the page without a result.
                                switch (powerState.Value)
                                {
                                    case 4: //Solid
                                        SetResult(ConfigLed.PowerOnSolid);
                                        break;
                                    case 2:
                                    // For example, connected 1 with power 3 gives PowerOnBlink.
                                    case 3: //Blink
                                        SetResult(ConfigLed.PowerOnBlink);
                                        break;

                                }
                                break;
                            // Connected values 3 and 4 ignore the power selection, so connected 4
                            // with power 2 still gives PowerSolidOnSolid.
                            case 3: //PowerBlink
                                SetResult(ConfigLed.PowerBlinkOnSolid);
                                break;
                            case 4: //PowerSolid
                                SetResult(ConfigLed.PowerSolidOnSolid);
                                break;
                        }
                    }
                });
            }

        }


    }
}
