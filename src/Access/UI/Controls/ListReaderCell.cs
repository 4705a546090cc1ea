/*
 * Builds one list row for a Reader that is bound as the cell's BindingContext. A signal image is
 * on the left, with the name above a line holding the serial and a right-aligned last-change
 * timestamp. A thin coloured bar under the row separates it from the next one. Most values come
 * from bindings against the reader; the name is instead copied in whenever the context changes.
 */
using System;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
	public class ListReaderCell : ViewCell
	{

		public ListReaderCell()
		{


			var imageReaderState = Draritia.Core.UI.Utils.UI.Image ("sc.image.rssi", null, Aspect.AspectFit, false, "Img.rssi");
			imageReaderState.HeightRequest = 40;
			imageReaderState.WidthRequest = 40;

			// A one-way binding passes Distance through DistanceToRSSIImage, so the icon is
			// replaced whenever the reader's distance changes.
			imageReaderState.SetBinding<Reader> (Xamarin.Forms.Image.SourceProperty, reader => reader.Distance, BindingMode.OneWay, new com.cyrodor.Access.UI.Controls.Converters.DistanceToRSSIImage ());


			var labelName = Draritia.Core.UI.Utils.UI.Label ("sc.cyrodor.access.name", String.Empty, "Label.Left");
			// A binding path cannot call GetName(), so the name is set from each reader the row is
			// bound to.
			labelName.BindingContextChanged += (sender, e) => labelName.Text = (labelName.BindingContext as Reader)?.GetName ();

			var labelDescription = Draritia.Core.UI.Utils.UI.Label ("sc.cyrodor.access.description", String.Empty, "Label.Description");
			labelDescription.SetBinding<Reader> (Xamarin.Forms.Label.TextProperty, reader => reader.Serial);

			var labellastchange = Draritia.Core.UI.Utils.UI.Label ("sc.cyrodor.access.lastchange", String.Empty, "Label.Description");
			// FillAndExpand takes the rest of the row beside the serial, and End alignment pushes
			// the timestamp to the right edge.
			labellastchange.HorizontalTextAlignment = TextAlignment.End;
			labellastchange.HorizontalOptions = LayoutOptions.FillAndExpand;
			labellastchange.Margin = new Thickness () {Right = 10};
            // This binds by the string path "LastChange" and formats it as month/day/year with a
            // 24-hour time.
            labellastchange.SetBinding(Xamarin.Forms.Label.TextProperty, "LastChange", converter: new com.cyrodor.Access.UI.Controls.Converters.DateTimeToString(){Format = "MM/dd/yyyy HH:mm:ss"});

			// ------------------------
			// Text labels
			// ------------------------
			var labelsLayout = new StackLayout{

				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 5

			};


			labelsLayout.Children.Add (labelName);
			labelsLayout.Children.Add (new StackLayout {
				Orientation= StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children = {labelDescription , labellastchange }
			});

			var contentLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(8, 0, 0, 0),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Children = {
					

					new StackLayout {

						// The image column has a fixed width of 70, so the text labels start at
						// the same X in every row.
						VerticalOptions = LayoutOptions.Center,
						WidthRequest = 70,
						Children = {


							imageReaderState

						}
					}
					,labelsLayout

				}
			};

			// This 2-unit bar under the content acts as the row separator.
			var leftAlign = new Xamarin.Forms.BoxView { 
				VerticalOptions = LayoutOptions.End,
				HeightRequest = 2,
				BackgroundColor = Themes.Theme.ColorMenuLine
			};

			// Spacing 0 lets the separator sit directly under the content without a gap.
			this.View = new StackLayout { Children = {
					contentLayout, leftAlign	

				}, Spacing = 0 };


		}

	}
}
