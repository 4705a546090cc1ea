/*
 * Popup that lists transport channels as tiles, each with an icon and a translated title and
 * subtitle, and closes itself when a tile is chosen or the popup is cancelled. The constructor
 * hands the list builder a deferred factory, so tiles are built from the channel list only when
 * the builder calls it. createTile maps each channel to its icon name and text pair. Both
 * callbacks close the popup through PopupHelper on the shared popup navigation instance. Title,
 * cancel text, tile list, icon width and cancel command are bindable so XAML can bind to them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Pages.Popups
{
	[XamlFilePath( "CyroDor/UI/Pages/Popups/PopupListView.xaml" )]
	public partial class PopupListView : PopupPage
	{
		#region Image Names

		/// <summary>
		/// Image resource names for the leading icon of each channel tile.
		/// </summary>
		private const string APPLE_ACCESS_ICON = "ic_apple_wallet";
		private const string APPLE_VAS_ICON = "ic_apple_vas";
		private const string BLE_ICON = "ic_ble";
		private const string MIFARE_DESFIRE_ICON = "ic_mifare_desfire";
		private const string NFC_ICON = "ic_nfc";
		private const string CONTACTLESS_ICON = "ic_contactless";

		#endregion Image Names

		private PopupPage popupListView;

		#region Bindable Properties

		public static readonly BindableProperty ActionTitleProperty = BindableProperty.Create(
			propertyName: nameof(ActionTitle),
			returnType: typeof(string),
			declaringType: typeof(ActionSheetPopupPage),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay
		);

		public string ActionTitle
		{
			get => ( string ) GetValue( ActionTitleProperty );
			set => SetValue( ActionTitleProperty, value );
		}


		public static readonly BindableProperty CancelProperty = BindableProperty.Create(
			propertyName: nameof(Cancel),
			returnType: typeof(string),
			declaringType: typeof(PopupListView),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay
		);

		/// <summary>
		/// Plain property, not bindable, so changing it raises no property-change notification.
		/// </summary>
		public bool IsHasTitle { get; set; }

		public string Cancel
		{
			get => ( string ) GetValue( CancelProperty );
			set => SetValue( CancelProperty, value );
		}

		/// <summary>
		/// The default list is created once, when the property is registered, so every popup that
		/// never sets ConfigList shares that same instance.
		/// </summary>
		private static readonly BindableProperty ConfigListProperty = BindableProperty.Create(
			propertyName: nameof(ConfigList),
			returnType: typeof(IList<ListViewTile>),
			declaringType: typeof(PopupListView),
			defaultValue: new List<ListViewTile>(),
			defaultBindingMode: BindingMode.OneWay
		);

		public IList<ListViewTile> ConfigList
		{
			get => ( IList<ListViewTile> ) GetValue( ConfigListProperty );
			set => SetValue( ConfigListProperty, value );
		}

		/// <summary>
		/// The leading icon column defaults to 46 device-independent units.
		/// </summary>
		private readonly BindableProperty LeadingIconWidthProperty = BindableProperty.Create(
			propertyName: nameof(LeadingIconWidth),
			returnType: typeof(double),
			declaringType: typeof(PopupListView),
			defaultValue: 46.0,
			defaultBindingMode: BindingMode.OneWay
		);

		public double LeadingIconWidth
		{
			get => ( double ) GetValue( LeadingIconWidthProperty );
			set => SetValue( LeadingIconWidthProperty, value );
		}

		public static readonly BindableProperty CancelCommandProperty = BindableProperty.Create(
			propertyName: nameof(CancelCommand),
			returnType: typeof(ICommand),
			declaringType: typeof(PopupListView),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay
		);

		public ICommand CancelCommand
		{
			get => ( ICommand ) GetValue( CancelCommandProperty );
			set => SetValue( CancelCommandProperty, value );
		}

		#endregion Bindable Properties

		#region Create UI

		/// <summary>
		/// Title and cancel go straight to the builder, while the lambda captures channels.
		/// </summary>
		public PopupListView( string title, string cancel, IList<TransportChannel> channels )
		{
			buildListView(
				title: title,
				cancel: cancel,
				getListViewTiles: () => { return createTransportChannelTiles( channels ); }
			);
		}

		private static ListViewTile createTile( TransportChannel channel )
		{
			// The tile Id is the channel's underlying integer value, so it can be cast back to the
			// channel.
			var id = ( int ) channel;
			var icon = "";
			var title = "";
			var subtitle = "";

			switch ( channel )
			{
				case TransportChannel.BLE:
					icon = BLE_ICON;
					title = TranslationData.CYRODOR_BLE_TITLE;
					subtitle = TranslationData.CYRODOR_BLE_DESCRIPTION;
					break;
				case TransportChannel.MifareDesfire:
					icon = MIFARE_DESFIRE_ICON;
					title = TranslationData.NXP_MIFARE_DESFIRE_TITLE;
					subtitle = TranslationData.NXP_MIFARE_DESFIRE_DESCRIPTION;
					break;
				case TransportChannel.ExpressAPC:
					icon = APPLE_ACCESS_ICON;
					title = TranslationData.APPLE_ACCESS_TITLE;
					subtitle = TranslationData.APPLE_ACCESS_DESCRIPTION;
					break;
				case TransportChannel.AppleVAS:
					icon = APPLE_VAS_ICON;
					title = TranslationData.APPLE_VAS_TITLE;
					subtitle = TranslationData.APPLE_VAS_DESCRIPTION;
					break;
				case TransportChannel.NFC:
					icon = NFC_ICON;
					title = TranslationData.ANDROID_HCE_TITLE;
					subtitle = TranslationData.ANDROID_HCE_DESCRIPTION;
					break;
				case TransportChannel.HID_ICLASS:
					icon = CONTACTLESS_ICON;
					title = TranslationData.HID_ICLASS;
					subtitle = TranslationData.HID_ICLASS_DESCRIPTION;
					break;
				// Unlisted channels still produce a tile, with an empty icon, title and subtitle.
				default:
					icon = "";
					title = "";
					subtitle = "";
					break;
			}

			return new ListViewTile
			{
				Id = id,
				Title = title,
				Subtitle = subtitle,
				LeadingIcon = icon
			};
		}

		private void InitializeComponent()
		{
			Extensions.LoadFromXaml( this, typeof(PopupListView) );

			popupListView = this.FindByName<PopupPage>( nameof(popupListView) );
		}

		#endregion Create UI

		#region callbacks

		/// <summary>
		/// Closes the popup whichever item was tapped, since the item is never read here; the close
		/// runs inside UIHelper.RunSafe.
		/// </summary>
		private void onTileSelected (object item) => UIHelper.RunSafe( async () =>
		{
			await PopupHelper.ClosePopupAsync( PopupNavigation.Instance, this, true );
		}, null );
		
		/// <summary>
		/// Cancel closes the popup the same way a selection does.
		/// </summary>
		private async System.Threading.Tasks.Task onCancel () => await PopupHelper.ClosePopupAsync( PopupNavigation.Instance, this, true );

		#endregion callbacks
	}
}
