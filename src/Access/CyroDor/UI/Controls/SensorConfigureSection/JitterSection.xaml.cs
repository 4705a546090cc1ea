/*
 * Lets the user pick a jitter filter range and a jitter sample count for the bound Reader from two
 * pickers. Assigning IReader makes the overridden OnPropertyChanged rebuild both option lists and
 * preselect the entries that match the reader's current values. From then on, every non-null
 * selection is written straight back to the reader, so the control edits the Reader object in
 * place.
 */
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.Server;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JitterSection : ContentView
    {
        /// <summary>
        /// Bindable so XAML can supply the reader; a change arrives at the OnPropertyChanged
        /// override under the name IReader, and that starts initialization.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create(nameof(IReader), typeof(Reader), typeof(JitterSection), default(Reader));

        public Reader IReader
        {
            get { return (Reader)GetValue(IReaderProperty); }
            set { SetValue(IReaderProperty, value); }
        }

        public JitterSection()
        {
            InitializeComponent();
        }

        public IList<PickerValue> JitterFilterRangeValues
        {
            get => jitterFilterRangeValues;
            set
            {
                jitterFilterRangeValues = value;
                OnPropertyChanged();
            }
        }


        private IList<PickerValue> jitterFilterRangeValues;

        public PickerValue JitterFilterRangeSelected
        {
            get => jitterFilterRangeSelected;
            set
            {
                jitterFilterRangeSelected = value;
                if (jitterFilterRangeSelected == null)
                    return;

                // Writes through to the reader, so a non-null selection needs IReader to be set. A
                // null selection is stored, but it neither touches the reader nor raises a
                // notification.
                IReader.JitterFilterRange = jitterFilterRangeSelected.Value;
                OnPropertyChanged();
            }
        }



        private PickerValue jitterFilterRangeSelected;

        public IList<PickerValue> JitterFilterSampleValues
        {
            get => jitterFilterSampleValues;
            set
            {
                jitterFilterSampleValues = value;
                OnPropertyChanged();
            }
        }


        private IList<PickerValue> jitterFilterSampleValues;

        public PickerValue JitterFilterSampleSelected
        {
            get => jitterFilterSampleSelected;
            set
            {
                jitterFilterSampleSelected = value;
                if (jitterFilterSampleSelected == null)
                    return;

                // The reader stores the sample count as an int; the list built in
                // initJitterSectionData only offers 1 to 8.
                IReader.JitterFilterSample = (int)jitterFilterSampleSelected.Value;
                OnPropertyChanged();
            }
        }



        private PickerValue jitterFilterSampleSelected;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // Only a change of IReader triggers a rebuild; the notifications raised during the
            // rebuild carry other names, so they do not recurse.
            if (propertyName == nameof(IReader))
            {
                initJitterSectionData();
            }
            base.OnPropertyChanged(propertyName);
        }

        private void initJitterSectionData()
        {
            if (IReader == null)
                return;

            // Only the exact code "en" counts as English; any other value, including a regional
            // form such as "en-GB", asks the helper for the non-English list.
            var isEnglish = TranslatorUtils.Translator.Language == "en";
            JitterFilterRangeValues = global::Platform.ReaderHelper.GetJitterList(isEnglish);
            // Assigning through the property also writes the matched value back to the reader. If
            // the reader's range is not in the list, the selection becomes null and the reader is
            // left unchanged.
            JitterFilterRangeSelected = JitterFilterRangeValues.FirstOrDefault(jr => jr.Value == IReader.JitterFilterRange);


            IList<PickerValue> samples = new List<PickerValue>();
            // Builds sample counts 1 through 8, each labelled with its own number; a reader
            // holding 0 or 9 gets no preselected entry.
            for (var index = 1; index < 9; index++)
            {
                samples.Add(new PickerValue(index, $"{index}"));
            }

            JitterFilterSampleValues = samples;
            JitterFilterSampleSelected = JitterFilterSampleValues.FirstOrDefault(js => js.Value == IReader.JitterFilterSample);
        }
    }
}
