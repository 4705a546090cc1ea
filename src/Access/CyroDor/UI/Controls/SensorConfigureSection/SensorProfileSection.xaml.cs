/*
 * Offers a picker of sensor profiles for the bound Reader, with a "None" entry first, and reports
 * the choice through OnSensorProfileChanged. Setting IReader clears the list and selection and
 * enables the picker only for new readers. The owning page then passes the available profiles and
 * the reader's current profile to RefreshSensorProfile. That method fills the list, selects the
 * matching entry and returns the current profile unless it is None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.ViewModels;
using System.Collections;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{    
	[XamlCompilation(XamlCompilationOptions.Compile)]	
	public partial class SensorProfileSection : ContentView
    {
		public static readonly BindableProperty IReaderProperty = BindableProperty.Create("IReader",
			typeof(Reader),
			typeof(SensorProfileSection),
			null,
			BindingMode.TwoWay,
			null);
		public Reader IReader {
			get => (Reader)GetValue (IReaderProperty);
			set => SetValue(IReaderProperty, value);
		}

		public static readonly BindableProperty ViewPagingProperty =
			BindableProperty.Create("ViewerPaging", typeof(GenericObjectViewerPaging),
				typeof(SensorProfileSection), null, BindingMode.OneWay, null);
		public GenericObjectViewerPaging ViewerPaging
		{
			get => (GenericObjectViewerPaging)GetValue(ViewPagingProperty);
			set => SetValue(ViewPagingProperty, value);
		}

		/// <summary>
		/// Receives the selected profile, or null when None is chosen or the key is not among the
		/// supplied profiles.
		/// </summary>
		public Action<SensorProfile> OnSensorProfileChanged { get; set; }

		IList<PickerValue> sensorProfileValues;
		public IList<PickerValue> SensorProfileValues
        {
			get => sensorProfileValues;
			set
            {
				sensorProfileValues = value;
				OnPropertyChanged("SensorProfileValues");
            }
        }

		PickerValue sensorProfileSelected;
		/// <summary>
		/// Setting null stores it without notifying or invoking the callback. With no IReader the
		/// value is stored but nothing else happens.
		/// </summary>
		public PickerValue SensorProfileSelected
        {
			get => sensorProfileSelected;
			set
            {
				sensorProfileSelected = value;
				if(sensorProfileSelected != null)
                {
					if (IReader == null)
					{					
						return;
					}

					var profileSelected = sensorProfiles.FirstOrDefault(s => s.SensorProfileKey == sensorProfileSelected.Value);
					if(profileSelected != null && profileSelected.SensorProfileKey != NO_PROFILE_ID)
                    {
						OnSensorProfileChanged?.Invoke(profileSelected);												
                    }
					else
                    {
						OnSensorProfileChanged?.Invoke(null);
                    }

					OnPropertyChanged("SensorProfileSelected");
                }
            }
        }

		/// <summary>
		/// Key of the inserted None entry; a selection or current profile with this key counts as
		/// no profile.
		/// </summary>
		const long NO_PROFILE_ID = long.MinValue;
		IList<SensorProfile> sensorProfiles = new List<SensorProfile>();
		bool isEnableSensorProfilePicker = true;

		public SensorProfileSection()
		{
			InitializeComponent ();
		}

        public PickerWithLabel getSensorProfilePicker()
        {
			return sensorProfilePicker;
        }

		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
			if (propertyName == nameof(IReader))
			{				
				initSensorProfileData();
			}

			base.OnPropertyChanged(propertyName);
		}

		public bool IsEnableSensorProfilePicker
        {
			get => isEnableSensorProfilePicker;
			set
            {
				isEnableSensorProfilePicker = value;
				OnPropertyChanged(nameof(IsEnableSensorProfilePicker));
            }
        }

		void initSensorProfileData()
        {			
			SensorProfileValues = new List<PickerValue>();
			SensorProfileSelected = null;
			blockBSP();
		}

		/// <summary>
		/// Returns null without changes when IReader is unset. With no current profile, a new
		/// reader gets None selected and an existing reader keeps its prior selection. A current
		/// profile whose key is missing from the list selects null, which the setter ignores.
		/// </summary>
		public SensorProfile RefreshSensorProfile(IList<SensorProfile> sensorProfiles, SensorProfile curSensorProfile, GenericObjectViewerPaging viewerPaging)
        {
			if (IReader == null)
			{
				return null;
			}

			if (viewerPaging != null)
            {
				ViewerPaging = viewerPaging;
            }
			
			// Must come before the SensorProfileSelected assignments below, which look up the
			// selected key in this list.
			this.sensorProfiles = sensorProfiles;
			

			var tempList = sensorProfiles.Select( bs => new PickerValue(bs.SensorProfileKey, bs.SensorProfileName)).ToList();
			tempList.Insert(0, new PickerValue(NO_PROFILE_ID, TranslationData.NONE));
			SensorProfileValues = tempList;

			if (curSensorProfile == null)
			{
				//Update logic if adding a new reader which is has no BSP
				//Auto select None
				if (IReader.IsNewReader())
				{
					SensorProfileSelected = SensorProfileValues[0];
				}
			}
			else
			{
				SensorProfileSelected = SensorProfileValues.FirstOrDefault(bs => bs.Value == curSensorProfile.SensorProfileKey);
			}

			if(curSensorProfile != null)
            {
				blockBSP();
			}

			// Returns curSensorProfile unless it is null or carries the None key.
			return (curSensorProfile != null && curSensorProfile.SensorProfileKey != NO_PROFILE_ID) ? curSensorProfile : null;					
		}

		/// <summary>
		/// The picker is editable only for new readers; nothing changes while IReader is unset.
		/// </summary>
		void blockBSP()
        {
			if (IReader == null)
			{
				return;
			}
			IsEnableSensorProfilePicker = IReader.IsNewReader();
		}
	}
}
