/*
 * Lets the user choose how many Mifare sectors a reader reads, from 0 (UID only) up to 16.
 * Assigning IReader rebuilds the 17 picker entries and selects the one matching the reader's
 * MifareSectorsToRead. Picking a different entry writes its number straight back to the reader.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    public partial class MifareSection : ContentView
    {
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create("IReader", typeof(Reader), typeof(MifareSection), default(Reader), BindingMode.TwoWay);
        public Reader IReader
        {
            get
            {
                return (Reader)GetValue(IReaderProperty);
            }
            set
            {
                SetValue(IReaderProperty, value);
            }
        }

        private IList<PickerValue> sectorValues;
        public IList<PickerValue> SectorValues
        {
            get { return sectorValues; }
            set
            {
                // A null list is ignored, so the picker keeps its earlier entries.
                if (value == null)
                {
                    return;
                }
                sectorValues = value;
                OnPropertyChanged(nameof(SectorValues));
            }
        }

        private PickerValue sectorSelected;
        public PickerValue SectorSelected
        {
            get { return sectorSelected; }
            set
            {
                // A null or repeated selection changes nothing. That also means a reader value
                // outside 0–16, which matches no entry, leaves both the selection and the reader
                // unchanged.
                if (value != null && sectorSelected != value)
                {
                    sectorSelected = value;
                    IReader.MifareSectorsToRead = (int)sectorSelected.Value;
                    OnPropertyChanged(nameof(SectorSelected));
                }
            }
        }

        public MifareSection()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(IReader) && IReader != null)
            {
                initSectionData();
            }

            base.OnPropertyChanged(propertyName);
        }

        private void initSectionData()
        {
            var sectors = new List<PickerValue>()
            {
                new PickerValue(0, TranslationData.SENSOR_MIFARE_UID_ONLY, false)
            };
            for (int i = 1; i <= 16; i++)
            {
                sectors.Add(new PickerValue(i, i.ToString(), false));
            }
            SectorValues = sectors;
            // Runs after SectorValues is assigned, because the match is searched in the freshly
            // built list.
            SectorSelected = SectorValues.FirstOrDefault(s => s.Value == IReader.MifareSectorsToRead);
        }
    }
}
