using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages.Popups
{
	/// <summary>
	/// The popup's view (used by PopupListView.xaml.cs): the title, one tile per entry of
	/// ConfigList (icon, title, subtitle) and the cancel button. It is built in code: a
	/// PopupListView.xaml would give the class a second InitializeComponent.
	/// </summary>
	public partial class PopupListView
	{
		private void buildListView( string title, string cancel, Func<IList<ListViewTile>> getListViewTiles )
		{
			IsHasTitle = !string.IsNullOrEmpty( title );
			ActionTitle = title;
			Cancel = cancel;
			CancelCommand = new Command( async () => await onCancel() );
			ConfigList = getListViewTiles();

			var titleLabel = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, IsVisible = IsHasTitle };
			titleLabel.SetBinding( Label.TextProperty, new Binding( nameof(ActionTitle), source: this ) );

			var tiles = new StackLayout { Spacing = 0 };
			BindableLayout.SetItemTemplate( tiles, new DataTemplate( createTileView ) );
			tiles.SetBinding( BindableLayout.ItemsSourceProperty, new Binding( nameof(ConfigList), source: this ) );

			var cancelButton = new Button();
			cancelButton.SetBinding( Button.TextProperty, new Binding( nameof(Cancel), source: this ) );
			cancelButton.SetBinding( Button.CommandProperty, new Binding( nameof(CancelCommand), source: this ) );

			Content = new Frame
			{
				Margin = new Thickness( 20 ),
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Xamarin.Forms.Color.White,
				Content = new StackLayout { Children = { titleLabel, new ScrollView { Content = tiles }, cancelButton } }
			};
		}

		/// <summary>
		/// One tile per channel, in the given order; selecting a tile runs onTileSelected with it.
		/// </summary>
		private IList<ListViewTile> createTransportChannelTiles( IList<TransportChannel> channels )
		{
			var tiles = ( channels ?? new List<TransportChannel>() ).Select( createTile ).ToList();
			foreach ( var tile in tiles )
			{
				tile.SelectCommand = new Command( onTileSelected );
			}
			if ( tiles.Count > 0 )
			{
				tiles[tiles.Count - 1].IsNotLast = false;
			}
			return tiles;
		}

		private View createTileView()
		{
			var icon = new Image { VerticalOptions = LayoutOptions.Center };
			icon.SetBinding( Image.SourceProperty, nameof(ListViewTile.LeadingIcon) );
			icon.SetBinding( WidthRequestProperty, new Binding( nameof(LeadingIconWidth), source: this ) );

			var title = new Label { FontAttributes = FontAttributes.Bold };
			title.SetBinding( Label.TextProperty, nameof(ListViewTile.Title) );
			title.SetBinding( IsVisibleProperty, nameof(ListViewTile.ShowTitle) );
			var subtitle = new Label();
			subtitle.SetBinding( Label.TextProperty, nameof(ListViewTile.Subtitle) );
			var separator = new BoxView { HeightRequest = 1, Color = Xamarin.Forms.Color.LightGray };
			separator.SetBinding( IsVisibleProperty, nameof(ListViewTile.IsNotLast) );

			var row = new StackLayout
			{
				Padding = new Thickness( 10, 8 ),
				Children =
				{
					new StackLayout { Orientation = StackOrientation.Horizontal, Children = { icon, new StackLayout { Spacing = 2, Children = { title, subtitle } } } },
					separator
				}
			};
			var tap = new TapGestureRecognizer();
			tap.SetBinding( TapGestureRecognizer.CommandProperty, nameof(ListViewTile.SelectCommand) );
			tap.SetBinding( TapGestureRecognizer.CommandParameterProperty, "." );
			row.GestureRecognizers.Add( tap );
			return row;
		}
	}
}
