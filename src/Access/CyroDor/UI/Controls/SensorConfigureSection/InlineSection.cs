/*
 * Backs a settings section where the user picks how an inline sensor module outputs card data,
 * with an optional second media output and an OSDP auto-sense toggle. The reader being configured
 * arrives through the two-way IReader bindable property. Other state lives in fields whose
 * property setters raise change notifications for the XAML view. Tapping the output row opens a
 * multi-item picker over a three-entry option list and stores the result in SelectedOutputs.
 * ProcessData copies the auto-sense toggle's value at call time into the reader's configuration.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using static Cyrodor.ZalleRix.CardSimLib.Proto.Configuration;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InlineSection : ContentView
    {
        /// <summary>
        /// Two-way binding lets a parent page both supply the reader and receive a replacement set
        /// from this control; the value is null until something is bound.
        /// </summary>
        public static readonly BindableProperty IReaderProperty =
            BindableProperty.Create(
                nameof(IReader),
                typeof(Reader),
                typeof(InlineSection),
                default(Reader),
                BindingMode.TwoWay);

        public Reader IReader
        {
            get => (Reader) GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        private bool isShowOSDPSense;

        /// <summary>
        /// Auto-sense starts enabled, so if the toggle is never touched, ProcessData writes true
        /// while the OSDP row is shown.
        /// </summary>
        private bool isEnableOSDPAutoSense = true;

        private bool isShowSection;

        private string sectionTitle = TranslationData.SENSOR_INLINE_MODULE_CONFIG_SECTION;

        /// <summary>
        /// tryRemoveSensorOutput matches entries by comparing Id with a CardOutput cast to int. The
        /// list order (OSDP, Wiegand, F2F) is the index order that selectOutput and
        /// registerOutputChanged work with, and Wiegand starts selected.
        /// </summary>
        private IList<ItemData> InlineOutputOptions = new List<ItemData>()
        {
            new ItemData()
            {
                Id = 3,
                Title = TranslationData.SENSOR_MODULE_OUTPUT_OSDP,
                IsForceChanged = true
            },
            new ItemData()
            {
                Id = 2,
                Title = TranslationData.SENSOR_MODULE_OUTPUT_WIEGAND,
                Selected = true,
                IsForceChanged = true
            },
            new ItemData()
            {
                Id = 4,
                Title = TranslationData.SENSOR_MODULE_OUTPUT_F2F,
                IsForceChanged = true
            }
        };

        private bool _isCasiOutputOn = false;

        public bool IsCasiOutputOn
        {
            get => _isCasiOutputOn;
            set
            {
                _isCasiOutputOn = value;
                OnPropertyChanged(nameof(IsCasiOutputOn));
            }
        }

        private bool _isF2FOutput = false;

        public bool IsF2FOutput
        {
            get => _isF2FOutput;
            set
            {
                _isF2FOutput = value;
                OnPropertyChanged(nameof(IsF2FOutput));
            }
        }

        private List<ItemData> _selectedOutputs;

        public List<ItemData> SelectedOutputs
        {
            get => _selectedOutputs;
            set
            {
                _selectedOutputs = value;
                OnPropertyChanged(nameof(SelectedOutputs));
            }
        }

        public Action<IList<int>>? OnModuleOutputChanged { get; set; }

        private bool isShowSecondMediaOutput = false;

        public Action<int>? OnSecondMediaModuleOutputChanged { get; set; }

        public bool IsShowOSDPSense
        {
            get => isShowOSDPSense;
            set
            {
                isShowOSDPSense = value;
                OnPropertyChanged(nameof(IsShowOSDPSense));
            }
        }
        
        public bool IsEnableOSDPAutoSense
        {
            get => isEnableOSDPAutoSense;
            set
            {
                isEnableOSDPAutoSense = value;
                OnPropertyChanged(nameof(IsEnableOSDPAutoSense));
            }
        }

        public bool IsShowSection
        {
            get => isShowSection;
            set
            {
                isShowSection = value;
                OnPropertyChanged(nameof(IsShowSection));
            }
        }

        public string SectionTitle
        {
            get => sectionTitle;
            set
            {
                sectionTitle = value;
                OnPropertyChanged(nameof(SectionTitle));
            }
        }

        private string _selectedOutputText;

        public string SelectedOutputText
        {
            get => _selectedOutputText;
            set
            {
                _selectedOutputText = value;
                OnPropertyChanged(nameof(SelectedOutputText));
            }
        }

        public bool IsShowSecondMediaOutput
        {
            get => isShowSecondMediaOutput;
            set
            {
                isShowSecondMediaOutput = value;
                OnPropertyChanged(nameof(IsShowSecondMediaOutput));
            }
        }

        private IList<PickerValue>? secondMediaOutputValues;

        public IList<PickerValue>? SecondMediaOutputValues
        {
            get => secondMediaOutputValues;
            set
            {
                secondMediaOutputValues = value;
                OnPropertyChanged(nameof(SecondMediaOutputValues));
            }
        }

        private PickerValue? secondMediaOutputSelected;

        public PickerValue? SecondMediaOutputSelected
        {
            get => secondMediaOutputSelected;
            set
            {
                // Null and re-selection of the current value are ignored, so the callback fires
                // only on a real change. It runs before the change notification and receives the
                // picker value cast to int.
                if (value != null && value != secondMediaOutputSelected)
                {
                    secondMediaOutputSelected = value;
                    OnSecondMediaModuleOutputChanged?.Invoke((int) value.Value);
                    OnPropertyChanged(nameof(SecondMediaOutputSelected));
                }
            }
        }
        
        public InlineSection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears Selected on every option except the one at idx, which is left as it is; an idx
        /// outside the list, such as -1, clears all of them.
        /// </summary>
        private void selectOutput(int idx)
        {
            for (int a = 0; a < InlineOutputOptions.Count; a++)
            {
                if (a != idx)
                {
                    InlineOutputOptions[a].Selected = false;
                }
            }
        }

        private void registerOutputChanged()
        {
            foreach (var item in InlineOutputOptions)
            {
                // Only a change to Selected == true reacts. The deselections made by selectOutput
                // raise events with Selected false, so the handler does not recurse.
                item.PropertyChanged += (_,p) =>
                {
                    if(p.PropertyName.Equals(nameof(item.Selected)))
                    {
                        if (item.Selected)
                        {
                            // The index is looked up when the event fires rather than captured at
                            // subscription, so it stays correct after tryRemoveSensorOutput
                            // shrinks the list. An item no longer in the list yields -1, and every
                            // option is then cleared.
                            var idx = InlineOutputOptions.IndexOf(item);
                            selectOutput(idx);
                        }
                    }
                };
            }
        }

        /// <summary>
        /// When a OneConfigData block exists, its single sensorOutput value is wrapped in a
        /// one-element list. Otherwise the reader's InLineIotModuleOutput list is returned as is.
        /// </summary>
        private List<int> getSensorOutput(Reader reader)
        {
            if (reader.OneConfigData != null)
            {
                return new List<int>() { (int) reader.OneConfigData.sensorOutput };
            }

            return reader.InLineIotModuleOutput;
        }

        private void tryRemoveSensorOutput(CardOutput cardOutput)
        {
            
            // Only the first entry with a matching Id is removed; if there is no match, nothing
            // changes.
            var output = InlineOutputOptions.FirstOrDefault((output => output.Id == (int) cardOutput));
            if (output != null)
            {
                InlineOutputOptions.Remove(output);
            }
        }

        /// <summary>
        /// The argument passed by the tap command is ignored.
        /// </summary>
        public Func<object, Task> OutputOptionTapped => async (unused) =>
        {
            await Util.PerformAlertAwareFunctionAsync(async () =>
            {
                // The picker receives the section title and the shared option list. ToList
                // materialises the returned items before they are stored, and the assignment
                // always raises a change notification.
                var rtn = await GeneralMultiItemPickerPage.PickItemFrom(Navigation, SectionTitle,
                    InlineOutputOptions,
                    80);
                SelectedOutputs = rtn.ToList();
            });
        };

        public async Task ProcessData()
        {
            // The toggle value is copied only while the OSDP row is visible; otherwise false is
            // written whatever the toggle holds. Both branches require OneConfigData, so a reader
            // without it is left unchanged.
            if (IsShowOSDPSense && IReader?.OneConfigData != null)
            {
                IReader.OneConfigData.autoSenseOsdp = IsEnableOSDPAutoSense;
            }
            else if (IReader?.OneConfigData != null)
            {
                IReader.OneConfigData.autoSenseOsdp = false;
            }
        }
    }
}
