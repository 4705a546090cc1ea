/*
 * Holds a map's pins, image overlays and polygon overlays in private lists that the Add, Clear and
 * Set methods change. Each of those changes ends by raising a property change named after the
 * matching bindable property, and the read-only getters hand out copies. A second pin path builds
 * BindingPins from PinSource: when a Pin...Binding setter changes its name, the code walks
 * PinSource and turns each item into a CustomPin by reading the properties those names point to.
 * Tap, press and region actions are plain delegate properties for callers to assign. The map shows
 * the user's location from construction on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using com.cyrodor.Access.Utils;

namespace com.cyrodor.Access.UI.Controls
{
    public class CustomMap : Map
    {
		/// <summary>
		/// Declared as IList but read back through an IReadOnlyList cast, which the List values
		/// this class stores satisfy.
		/// </summary>
		public static readonly BindableProperty BindingPinsProperty =
            BindableProperty.Create("BindingPins", typeof(IList<CustomPin>), typeof(CustomMap), new List<CustomPin>(), BindingMode.OneWay);

		public static readonly BindableProperty ImageOverlaysProperty =
            BindableProperty.Create("ImageOverlays", typeof(IList<ImageOverlay>), typeof(CustomMap), new List<ImageOverlay>());

        /// <summary>
        /// Pin changes are announced under this name, so PropertyChanged listeners compare against
        /// this constant rather than a "Pins" string.
        /// </summary>
        public const string PINS = "PINS";

        public static readonly BindableProperty PinsProperty =
            BindableProperty.Create(PINS, typeof(IList<CustomPin>), typeof(CustomMap), new List<CustomPin>());

		public static readonly BindableProperty PolygonOverlaysProperty =
            BindableProperty.Create("PolygonOverlays", typeof(IList<PolygonOverlay>), typeof(CustomMap), new List<PolygonOverlay>());

		public static readonly BindableProperty RegionProperty =
            BindableProperty.Create("Region", typeof(Rectangle), typeof(CustomMap), new Rectangle());

		public CustomMap()
		{
            IsShowingUser = true;
		}

		/// <summary>
		/// Written only by updatePinSource: null when PinSource is null, otherwise a fresh list
		/// rebuilt from it.
		/// </summary>
		public IReadOnlyList<CustomPin> BindingPins {
			get {
				return (IReadOnlyList<CustomPin>)GetValue(BindingPinsProperty);
			}
			private set {
				SetValue(BindingPinsProperty, value);
			}
		}

		/// <summary>
		/// Each read returns a new copy, so edits to the result never reach the map and later map
		/// changes never reach the result.
		/// </summary>
		public IReadOnlyList<CustomPin> CustomPins
		{
			get { return new List<CustomPin>(iCustomPins); }
		}

		public IReadOnlyList<ImageOverlay> ImageOverlays
		{
			get { return new List<ImageOverlay>(iImageOverlays); }
		}

		/// <summary>
		/// Each Pin...Binding names the property read from every PinSource item for one CustomPin
		/// field. Changing it to a different string rebuilds BindingPins, while setting the same
		/// string again does nothing.
		/// </summary>
		public string PinIdBinding
		{
			get { return iPinIdBinding; }
			set {
				string previous = iPinIdBinding;
				iPinIdBinding = value;
				updateBinding(previous, value);
			}
		}

		public string PinImageBinding
		{
			get { return iPinImageBinding; }
			set {
				string previous = iPinImageBinding;
				iPinImageBinding = value;
				updateBinding(previous, value);
			}
		}

		public string PinLeftImageBinding
		{
			get { return iPinLeftImageBinding; }
			set {
				string previous = iPinLeftImageBinding;
				iPinLeftImageBinding = value;
				updateBinding(previous, value);
			}
		}

		public string PinPositionBinding
		{
			get { return iPinPositionBinding; }
			set {
				string previous = iPinPositionBinding;
				iPinPositionBinding = value;
				updateBinding(previous, value);
			}
		}

        public Action<CustomPin> PinPressed { get; set; }

		public string PinRightImageBinding
		{
			get { return iPinRightImageBinding; }
			set {
				string previous = iPinRightImageBinding;
				iPinRightImageBinding = value;
				updateBinding(previous, value);
			}
		}

		/// <summary>
		/// Assigning PinSource rebuilds BindingPins at once.
		/// </summary>
		public IEnumerable PinSource
		{
			get { return iPinSource; }
			private set {
				iPinSource = value;
				updatePinSource();
			}
		}

		public string PinSubtitleBinding
		{
			get { return iPinSubtitleBinding; }
			set {
				string previous = iPinSubtitleBinding;
				iPinSubtitleBinding = value;
				updateBinding(previous, value);
			}
		}

		public string PinTitleBinding
		{
			get { return iPinTitleBinding; }
			set {
				string previous = iPinTitleBinding;
				iPinTitleBinding = value;
				updateBinding(previous, value);
			}
		}

		public IReadOnlyList<PolygonOverlay> PolygonOverlays
		{
			get { return new List<PolygonOverlay>(iPolygonOverlays); }
		}

		public Rectangle Region
		{
			get { return iRegion; }
			set { iRegion = value; }
		}

        public Action<Rectangle> RegionChanged { get; set; }

        public Action<CustomPin> TappedCallouView { get; set; }

        public Action<ImageOverlay> TappedImageOverlay { get; set; }

		public Action<CustomPin> TappedLeftIcon { get; set; }

		public Action<CustomPin> TappedPin { get; set; }

		public Action<PolygonOverlay> TappedPolygon { get; set; }

		public Action<CustomPin> TappedRightIcon { get; set; }

		/// <summary>
		/// Passing needNotify as false lets the batch adders raise one notification at the end
		/// instead of one per item.
		/// </summary>
		public void AddImageOverlay(ImageOverlay imageOverlay, bool needNotify = true)
		{
			iImageOverlays.Add(imageOverlay);
			if (needNotify) OnPropertyChanged(ImageOverlaysProperty.PropertyName);
		}

		/// <summary>
		/// Example: three overlays are appended silently, then a single ImageOverlays change is
		/// raised; an empty list still raises it.
		/// </summary>
		public void AddImageOverlays(IList<ImageOverlay> imageOverlays)
		{
			for (int i = 0, size = imageOverlays.Count; i < size; i++)
			{
				AddImageOverlay(imageOverlays[i], false);
			}
			OnPropertyChanged(ImageOverlaysProperty.PropertyName);
		}

		public void AddPin(CustomPin pin, bool needNotify = true)
		{
			iCustomPins.Add(pin);
			if (needNotify) OnPropertyChanged(PinsProperty.PropertyName);
		}

        public void AddPins(IList<CustomPin> pins)
        {
			for (int i = 0, size = pins.Count; i < size; i++)
			{
				AddPin(pins[i]);
			}
			OnPropertyChanged(PinsProperty.PropertyName);
        }

        public void AddPolygonOverlay(PolygonOverlay polygonOverlay, bool needNotify = true)
		{
			iPolygonOverlays.Add(polygonOverlay);
			if (needNotify) OnPropertyChanged(PolygonOverlaysProperty.PropertyName);
		}

		public void AddPolygonOverlays(IList<PolygonOverlay> polygonOverlays)
		{
			for (int i = 0, size = polygonOverlays.Count; i < size; i++)
			{
				AddPolygonOverlay(polygonOverlays[i], false);
			}
			OnPropertyChanged(PolygonOverlaysProperty.PropertyName);
		}

        public void CenterUserLocation()
        {
            
        }

		public void ClearImageOverlays()
        {
            iImageOverlays.Clear();
            OnPropertyChanged(ImageOverlaysProperty.PropertyName);
        }

        public void ClearPins()
        {
            iCustomPins.Clear();
            OnPropertyChanged(PinsProperty.PropertyName);
        }

		public void ClearPolygonOverlays()
        {
			iPolygonOverlays.Clear();
			OnPropertyChanged(PolygonOverlaysProperty.PropertyName);
        }

		/// <summary>
		/// A non-null argument replaces the stored list by reference, so the map and the caller
		/// then share one list and later Add or Clear calls change the caller's list. A null
		/// argument empties the current list instead.
		/// </summary>
		public void SetImageOverlays(IList<ImageOverlay> imgOverlays)
        {
            if (imgOverlays == null)
                iImageOverlays.Clear();
            else
                iImageOverlays = imgOverlays;
           
            OnPropertyChanged(ImageOverlaysProperty.PropertyName);
        }

        /// <summary>
        /// Same rules as SetImageOverlays, announced under PINS.
        /// </summary>
        public void SetPins(IList<CustomPin> pins)
        {
            if (pins == null)
                iCustomPins.Clear();
            else
                iCustomPins = pins;
           
            OnPropertyChanged(PinsProperty.PropertyName);
        }

		public void SetPolygonOverlays(IList<PolygonOverlay> polygonOverlays)
        {
            if (polygonOverlays == null)
                iPolygonOverlays.Clear();
            else
                iPolygonOverlays = polygonOverlays;
           
            OnPropertyChanged(PolygonOverlaysProperty.PropertyName);   
        }

		/// <summary>
		/// Compares the old and new names with ordinal string equality, where two nulls count as
		/// equal. Only a real change, including null to a name or back, triggers a rebuild.
		/// </summary>
		public void updateBinding(string current, string value)
		{
			if (!string.Equals(current, value))
			{
				current = value;
				updatePinSource();
			}
		}

		/// <summary>
		/// Rebuilds BindingPins from scratch on every call, so each binding change walks the whole
		/// PinSource again.
		/// </summary>
		private void updatePinSource()
		{
			if (PinSource == null)
			{
				BindingPins = null;
			}
			else
			{
				IList<CustomPin> vPins = new List<CustomPin>();
				var enumerator = PinSource.GetEnumerator();
				while (enumerator.MoveNext())
				{
					object vPin = enumerator.Current;
					// Each field is read from the item through the property its binding names. The
					// string casts accept a null result, but the Position cast needs an actual
					// Position value and throws on null.
					CustomPin customPin = new CustomPin()
					{
						Id = (string) UtilsHelper.GetPropertyValue(vPin, PinIdBinding),
                        Image = (string) UtilsHelper.GetPropertyValue(vPin, PinImageBinding),
						Title = (string) UtilsHelper.GetPropertyValue(vPin, PinTitleBinding),
						Subtitle = (string) UtilsHelper.GetPropertyValue(vPin, PinSubtitleBinding),
						Position = (Position) UtilsHelper.GetPropertyValue(vPin, PinPositionBinding),
						LeftImage = (string) UtilsHelper.GetPropertyValue(vPin, PinLeftImageBinding),
						RightImage = (string) UtilsHelper.GetPropertyValue(vPin, PinRightImageBinding)
					};
					vPins.Add(customPin);
				}
				// Assigning through the property goes to SetValue, so bound observers see the
				// whole rebuilt list as one change.
				BindingPins = new List<CustomPin>(vPins);
			}
		}

        /// <summary>
        /// Not readonly because the Set methods can swap in a caller's list wholesale.
        /// </summary>
        private IList<CustomPin> iCustomPins = new List<CustomPin>();
        private IList<ImageOverlay> iImageOverlays = new List<ImageOverlay>();

        private string iPinIdBinding;
        private string iPinImageBinding;

        private string iPinLeftImageBinding;
        private string iPinPositionBinding;
        private string iPinRightImageBinding;
        private IEnumerable iPinSource;
        private string iPinSubtitleBinding;
        private string iPinTitleBinding;
        private IList<PolygonOverlay> iPolygonOverlays = new List<PolygonOverlay>();
        private Rectangle iRegion;
    }
}
