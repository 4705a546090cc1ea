/*
 * Shows or hides an advanced block for the bound reader. Each assignment of IReader recomputes
 * IsShowSection through CanShowSection, and a tap on the transfer cell awaits
 * showAdvancedTransformSensor.
 */
using System;
using System.Runtime.CompilerServices;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.UI.Pages.Popup;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
	public partial class AdvancedSection : ContentView
	{
		public static readonly BindableProperty IReaderProperty =
			BindableProperty.Create("IReader", typeof(Reader), typeof(AdvancedSection), null, BindingMode.TwoWay, null);

		public Reader IReader
		{
			get { return (Reader)GetValue(IReaderProperty); }
			set { SetValue(IReaderProperty, value); }
		}

		private bool isShowSection;

		public bool IsShowSection
		{
			set
			{
				isShowSection = value;
				OnPropertyChanged();
			}
			get => isShowSection;
		}

		public AdvancedSection()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reacts only to IReader changes; all other notifications go straight to the base class.
		/// </summary>
		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (propertyName == IReaderProperty.PropertyName)
			{
				initSectionData();
			}

			base.OnPropertyChanged(propertyName);
		}

		private void initSectionData()
		{
			IsShowSection = CanShowSection();
		}

		/// <summary>
		/// Shown only for inline, IoT sensor or HID R module readers; hidden when IReader is
		/// null.
		/// </summary>
		private bool CanShowSection()
		{
			return IReader != null && (IReader.IsInline() || IReader.IsIotSensor() || IReader.IsHidRModule());
		}

		/// <summary>
		/// A new delegate is built each time this property is read, and its argument is ignored.
		/// </summary>
		public Func<object, System.Threading.Tasks.Task> TransferCell_Clicked => async (obj) =>
		{
			await showAdvancedTransformSensor();
		};
	}
}
