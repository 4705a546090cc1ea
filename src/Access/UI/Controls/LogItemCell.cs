/*
 * Shows one log entry as a row with a small icon, a one-line title and a one-line description.
 * Four bindable properties each have a static change callback that casts the bindable back to
 * LogItemCell and writes the new value into a private child view. The constructor creates those
 * child views, so they already exist before any binding sets a property. The callbacks run only
 * when a value changes, so children show nothing until their property is given a value that
 * differs from the default.
 */
using System;
using com.cyrodor.Access.Models;
using Draritia.Core.UI.Cells;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;

using Label = Xamarin.Forms.Label;
using Image = Xamarin.Forms.Image;

namespace com.cyrodor.Access.UI.Controls
{
    public class LogItemCell : Draritia.Core.UI.Cells.ViewCell
    {

        public LogItemCell()
        {
         
			// The icon is fixed at 10x10 inside a container of the same size, so it stays small
			// whatever image is assigned.
			iIcon = new Image
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Fill,
				HeightRequest = 10,
				WidthRequest = 10
			};
            
            var titleAndSubTitle = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 10,
                HeightRequest = 10,
                Children = {iIcon}
            };
            // A MaxLines of 1 keeps the title to a single line, so long text cannot make the row
            // taller.
            iName = Draritia.Core.UI.Utils.UI.Label(String.Empty, null, null);
            iName.MaxLines = 1;
			iName.FontSize = 18;

            iDescription = Draritia.Core.UI.Utils.UI.Label(String.Empty, null, null);
            iDescription.MaxLines = 1;
			iDescription.FontSize = 12;

            // The icon and title share a horizontal line, and the description goes underneath in
            // the vertical stack below.
            var titleAndContent = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                Children = { titleAndSubTitle, iName }
            };

            var viewContent = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = 5,
                Spacing = 0,
                Children = { titleAndContent, iDescription }
            };

            View = viewContent;
        }

        #region properties

        private Image iIcon;

        private Label iName;

        private Label iDescription;


        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                "Title",
                typeof(string),
                typeof(LogItemCell),
                default(string),
                BindingMode.TwoWay,
                propertyChanged: OnTitlePropertyChanged);
        /// <summary>
        /// The callback copies the value into the label instead of binding it, so edits never flow
        /// back from the label. A null value clears the text.
        /// </summary>
        private static void OnTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
            var ctrl = (LogItemCell)bindable;
            ctrl.iName.Text = (string)newValue;
        }
        public string Title
        {
            get { return GetValue(TitleProperty) as string; }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create(
                "Description",
                typeof(string),
                typeof(LogItemCell),
                default(string),
                BindingMode.TwoWay,
                propertyChanged: OnDescriptionPropertyChanged);

        /// <summary>
        /// This works like the title callback, writing into the second label.
        /// </summary>
        private static void OnDescriptionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctrl = (LogItemCell)bindable;
            ctrl.iDescription.Text = (string)newValue;
        }
        public string Description
        {
            get { return GetValue(DescriptionProperty) as string; }
            set { SetValue(DescriptionProperty, value); }
        }

		/// <summary>
		/// The callback casts to ImageSource and assigns it to the icon, so a null value clears the
		/// image.
		/// </summary>
		public static readonly BindableProperty StatusImageSourceProperty =
           BindableProperty.Create(
               "StatusImageSource",
               typeof(ImageSource),
               typeof(LogItemCell),
               default(string),
               BindingMode.TwoWay,
               propertyChanged: OnIconPropertyChanged);

        private static void OnIconPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var ctrl = (LogItemCell)bindable;
            ctrl.iIcon.Source = (ImageSource)newValue;
        }
        public ImageSource StatusImageSource
        {
            get { return GetValue(StatusImageSourceProperty) as ImageSource; }
            set { SetValue(StatusImageSourceProperty, value); }
        }

		public static readonly BindableProperty TitleColorProperty =
			BindableProperty.Create(
				"TitleColor",
				typeof(Color),
				typeof(LogItemCell),
				default(Color),
				BindingMode.TwoWay,
				propertyChanged: OnTitleColorPropertyChanged);

		/// <summary>
		/// This unboxes the new value as a Color and applies it to the title label's text colour.
		/// </summary>
		private static void OnTitleColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var ctrl = (LogItemCell)bindable;
			ctrl.iName.TextColor = (Color)newValue;
		}
		public Color TitleColor
		{
			get
			{
				// GetValue returns an object, so a null check is needed before unboxing; casting a
				// null to Color would throw.
				var value = GetValue(TitleColorProperty);
				if (value == null)
					return default(Color);
				return (Color)value;
			}
			set { SetValue(TitleColorProperty, value); }
		}

		#endregion
    }

}
