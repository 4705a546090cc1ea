/*
 * Builds the app's table of named styles. The constructor creates Xamarin.Forms styles for
 * buttons, entries, grids, images, labels, pickers, stack layouts, a slider and ButtonState
 * controls. It passes each one to the inherited Set under one of the string-key constants declared
 * here, and it adds two entry-cell configurations through SetCell. The color constants feed those
 * styles and, where public, can also be read directly by other code. All styles are built once, in
 * the constructor, from values fixed at that moment, including a screen width read once for the
 * picker widths. cirlceImgStyle is the only helper; it returns a fresh circular image style that
 * the caller extends and registers.
 */
using System;
using System.Diagnostics.Contracts;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Draritia.Core.UI.Cells;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Utils;
using Xamarin.Forms;
using BoxView = Draritia.Core.UI.Controls.BoxView;
using Button = Draritia.Core.UI.Controls.Button;
using Entry = Draritia.Core.UI.Controls.Entry;
using EntryCell = Draritia.Core.UI.Cells.EntryCell;
using Image = Draritia.Core.UI.Controls.Image;
using Label = Draritia.Core.UI.Controls.Label;
using Picker = Draritia.Core.UI.Controls.Picker;
using Slider = Draritia.Core.UI.Controls.Slider;

namespace com.cyrodor.Access.UI.Themes
{
    /// <summary>
    ///     Theme.
    /// </summary>
    public class Theme : Draritia.Core.UI.Themes.Theme
    {
        /// <summary>
        /// Width of the narrow separator columns placed between the star-sized columns of the two
        /// menu grid styles. The int converts implicitly through double to an absolute GridLength
        /// of one unit.
        /// </summary>
        private const int GRID_LINE_WIDTH = 1;
        /// <summary>
        /// The private DF values are used only inside the constructor. DFColorAccount colors the
        /// account, session and log-file labels, and DFColorLines colors the line box view.
        /// DFColorMenu is the menu grid background. DFColorText and DFColorLinks are the text
        /// colors of the disabled and enabled transparent buttons. DFColorHeader is used by both
        /// header labels, and DFColorSubTitle by LABEL_DESCRIPTION.
        /// </summary>
        private static readonly Color DFColorAccount            = Color.FromHex("#3971bd");
        private static readonly Color DFColorHeader             = Color.FromHex("#555555");
        private static readonly Color DFColorLines              = Color.FromHex("#CECED2");
        private static readonly Color DFColorLinks              = Color.FromHex("#007AFF");
        private static readonly Color DFColorMenu               = Color.FromHex("#EFEFF4");
        private static readonly Color DFColorText               = Color.FromHex("#000000");
        /// <summary>
        /// DFSizeTitle and DFColorTitle are applied only to the single span inside the LABEL_TITLE
        /// formatted text, not to the label as a whole.
        /// </summary>
        private static readonly int   DFSizeTitle               = 32;
        private static readonly Color DFColorTitle              = Color.Red;
        private static readonly Color DFColorSubTitle           = Color.FromHex("#b6b5b6");
        /// <summary>
        /// Public colors that other code can read directly; only some of them feed styles in this
        /// constructor. For example, ColorPageHeaderBackground backs BUTTON_BLUE, LABEL_BLUE and
        /// the building-access title, and ColorTextGray supplies borders and the login title color.
        /// Several hex values repeat under different names: ColorMenuHeader matches DFColorAccount,
        /// and DFColorBackground matches DFColorMenu. These are separate fields, so editing one
        /// leaves its twin unchanged.
        /// </summary>
        public static readonly  Color BlueColorAppBackground    = Color.FromHex("#173f82");
        public static readonly  Color ColorAppBackground        = Color.FromHex("#F7F8FA");
        public static readonly  Color ColorBuildingAccessDetailBackground = Color.FromHex("#F4F6F8");
        public static readonly  Color ColorBuildingAccessLine   = Color.FromHex("#CCD9E8");
        public static readonly  Color ColorBuildingAccessTextDetail = Color.FromHex("#868685");
        public static readonly  Color ColorCertificateLoginBackground = Color.FromHex("#f8f3f7");
        public static readonly  Color ColorGoogleButton         = Color.FromHex("#C61414");
        public static readonly  Color ColorGplus                = Color.FromHex("#C13D20");
        public static readonly  Color ColorGplusTextBacground   = Color.FromHex("#D1421E");
        public static readonly  Color ColorListViewDivider      = Color.FromHex("#47494B");
        /// <summary>
        /// Background of BUTTON_LOGIN and LABEL_LOGIN, and text color of BUTTON_GOOGLE_LOGIN and
        /// BUTTON_TRANSPARENT_LINK. Its hex value is also written literally in the LABEL_LINK_LOGIN
        /// style, so that label does not follow edits to this field.
        /// </summary>
        public static readonly  Color ColorLoginBackground = Color.FromHex("#294779");
        public static readonly  Color ColorLoginIconBackground  = Color.FromHex("#96ceb4");
        public static readonly  Color ColorLoginItemText = Color.FromHex("#898ea6");
        public static readonly  Color ColorLogoBlue             = Color.FromHex("#07558F");
        public static readonly  Color ColorMenuHeader           = Color.FromHex("#3971bd");
        public static readonly  Color ColorMenuHeaderBackground = Color.FromHex("#3763a6");
        public static readonly  Color ColorMenuHeaderDarkBackground= Color.FromHex("#2C2E31");
        public static readonly  Color ColorMenuHeaderDarkSelect = Color.FromHex("#D9D9D9");
        public static readonly  Color ColorMenuItemBackground   = Color.FromHex("#f7f3f7");
        public static readonly  Color ColorMenuItemText         = Color.FromHex("#FFFFFF");
        /// <summary>
        /// Used as the background of STACK_BUILDINGACCESS_LEFT, paired with
        /// ColorBuildingAccessDetailBackground on the right-hand stack.
        /// </summary>
        public static readonly  Color ColorMenuItemTextBackground = Color.White;
        public static readonly  Color ColorMenuLine             = Color.FromHex("#e8e8f7");
        public static readonly  Color ColorMenuText             = Color.White;
        public static readonly  Color ColorPageHeaderBackground = Color.FromHex("#3F72BE");
        public static readonly  Color ColorPlaceholderText      = Color.FromHex("#E5DDD9");
        public static readonly  Color ColorReaderServiceCell    = Color.Blue;
        public static readonly  Color ColorRegisterText         = Color.FromHex("#FFFFFF");
        public static readonly  Color ColorDarkGreen            = Color.FromHex("#396B50");
        public static readonly  Color ColorPendingText            = Color.FromHex("#f49b42");
        public static readonly  Color ColorTextGray             = Color.FromHex("#BEBFC1");
        public static readonly  Color DFAppColor                = Color.FromHex("#FFFFFF");
        public static readonly  Color DFColorBackground         = Color.FromHex("#EFEFF4");
        public static readonly  Color DFColorBackgroundCell     = Color.FromHex("#E9E9E9");
        public static readonly  Color GreyColor                 = Color.FromHex("#F6F6F6");
        public static readonly  Color LightGreyColor            = Color.FromHex("#AFAFAF");
        public static readonly  Color LightBlueColor            = Color.FromHex("#3498DB");
        public static readonly  Color DarkBlueColor             = Color.FromHex("#081736");
        public static readonly  Color AppBackgroundBlueColor    = Color.FromHex("#0c5395");
        // The brand blues of the support and lock notices: the page header blue and the logo blue.
        public static readonly  Color ColorPrimary              = Color.FromHex("#3F72BE");
        public static readonly  Color ColorPrimaryDark          = Color.FromHex("#07558F");
        /// <summary>
        /// Style keys: the constructor passes these strings, together with a style or cell action,
        /// to Set or SetCell. Code that looks styles up should use the constants rather than
        /// retyping the strings, which are the keys exactly as written, spelling included. Editing
        /// a string changes the key every user of the constant gets. The key text does not set the
        /// target type: LABEL_BUILDINGSYSTEM and LABEL_SECURITY begin with StackLayout, yet the
        /// styles stored under them are built with typeof(Label).
        /// </summary>
        public const string BOXVIEW_LINE = "Boxview.Line";
        public const string BUTTON_BLUE = "Button.Blue";
        public const string BUTTON_LOGIN = "Button.Login";
        public const string BUTTON_GOOGLE_LOGIN = "Button.Google.Login";
        public const string BUTTON_TRANSPARENT = "Button.None.Background";
        public const string BUTTON_TRANSPARENT_DISABLE = "Button.transpatent.disable";
        public const string BUTTON_TRANSPARENT_ENABLE  = "Button.transpatent.enable";
        public const string BUTTON_TRANSPARENT_RIGHT = "Button.transpatent.right";
        public const string BUTTON_TRANSPARENT_LINK = "Button.transpatent.link";
        public const string ENTRY_IMAGE_ENTRY = "Entry.Image.Entry";
        public const string ENTRY_LOGIN = "Entry.Login";
        public const string ENTRY_NUMBER = "Entry.Number";
        public const string ENTRY_PASSWORD = "Entry.Password";
        public const string GRID_MENU = "Grid.Menu";
        public const string GRID_MENU_2 = "Grid.Menu.2";
        public const string ICON_IMG_BUTTON = "Icon.Img.Button";
        public const string ICON_IMG_ENTRY = "Icon.Img.Etry";
        public const string IMG_CELL = "img.cell";
        public const string IMG_CIRCLE_CELL = "img.circle.cell";
        public const string IMG_CIRCLE_LOGIN = "img.cirlce.login";
        public const string IMG_CELL_MENU = "img.cell.menu";
        public const string IMG_CELL_RIGHT = "img.cell.right";
        public const string IMG_COMPANY_LOGO = "img.company.logo";
        public const string IMG_DOMAIN = "img.domain";
        public const string IMG_GOOGLE_BUTTON = "img.google.button";
        public const string IMG_MAP = "img.map";
        public const string IMG_RSSI = "Img.rssi";
        public const string IMG_STK_INSTALLED = "Img.Stk.Installed";
        public const string LABEL_ACCOUNT = "Label.Account";
        public const string LABEL_SESSION = "Label.Session";
        public const string LABEL_LOG_FILES = "Label.Log.Files";
        public const string LABEL_BOLD = "Label.Bold";
        public const string LABEL_BLUE = "Label.Blue";
        public const string LABEL_CELL_MENU = "Label.Cell.Menu";
        public const string LABEL_CENTER = "Label.Center";
        public const string LABEL_CENTER_LARGE = "Label.Center.Large";
        public const string LABEL_DESC = "Label.Desc";
        public const string LABEL_DESCRIPTION = "Label.Description";
        public const string LABEL_BUILDINGACCESS_DETAIL = "Label.BuildingAccess.Detail";
        public const string LABEL_BUILDINGACCESS_TITLE = "Label.BuildingAccess.Title";
        public const string LABEL_HEADER = "Label.Header";
        public const string LABEL_HEADER_INSTALLER = "Label.Header.Installer";
        public const string LABEL_IMG_BUTTON = "Label.Img.Button";
        public const string LABEL_LEFT = "Label.Left";
        public const string LABEL_LOGIN = "Label.Login";
        public const string LABEL_ENROLLMENT_SAVE = "Label.Enrollment.Save";
        public const string LABEL_MENU = "Label.Menu";
        public const string LABEL_BUILDINGSYSTEM = "StackLayout.BuildingSystemTitle";
        public const string LABEL_RIGHT = "Label.Right";
        public const string LABEL_SECURITY = "StackLayout.SecurityTitle";
        public const string LABEL_SMALL = "Label.small";
        public const string LABEL_TITLE = "Label.Title";
        public const string LABEL_TITLE_LOGIN = "Label.Title.Login";
        public const string LABEL_ACTIVATION_TITLE_LOGIN = "Label.Activation.Title.Login";
        public const string LABEL_WALLET_LOGIN = "Label.Wallet.Login";
        public const string LABEL_ADMIN_LOGIN = "Label.admin.Login";
        public const string LABEL_LINK_LOGIN = "Label.Link.Login";
        public const string PICKER_END = "Picker.End";
        public const string PICKER_FOR_SETTINGS = "Picker.For.Settings";
        public const string PICKER_FOR_READER_PARAM = "Picker.For.Reader.Param";
        public const string PICKER_FOR_READER_SERVICE = "Picker.For.Reader.Service";
        public const string STACK_BUILDINGACCESS_LEFT = "Stack.BuildingAccess.Left";
        public const string STACK_BUILDINGACCESS_RIGHT = "Stack.BuildingAccess.Right";
        public const string STACK_HEADER = "Stack.Header";
        public const string STACK_HEADER_INSTALLER = "Stack.Header.Installer";
        public const string STACKLAYOUT_CENTER_VERTICAL = "StackLayout.Center.Vertical";
        public const string STACKLAYOUT_FILL_HORIZONTAL = "StackLayout.Fill.Horizontal";
        public const string STACKLAYOUT_FILL_VERTICAL = "StackLayout.Fill.Vertical";
        public const string STACKLAYOUT_BUILDINGSYSTEM = "StackLayout.BuildingSystem";
        public const string STACKLAYOUT_SECURITY = "StackLayout.Security";
        public const string TEXTCELL_SETTING = "TextCell.Settting";
        public const string SLIDER_SETTING = "slider.Settting";
        /// <summary>
        /// SIZE_LOGO is the diameter of the circular login image, giving a corner radius of 36/2 =
        /// 18. SIZE_LOGO_BAR is the side of the square company logo image.
        /// </summary>
        private const        int   SIZE_LOGO = 36;
        private const        int   SIZE_LOGO_BAR = 48;
        /// <summary>
        /// Public, so other code can read it. Here it is the height request of BUTTON_LOGIN,
        /// BUTTON_GOOGLE_LOGIN and LABEL_LOGIN. ENTRY_IMAGE_ENTRY does not use it: it sets 45 on
        /// iOS and 40 elsewhere, which equals this value only off iOS.
        /// </summary>
        public  const        int   ENTRY_HEIGHT                 = 40;

        //Buttons
        public const string BUTTON_ADMIN_POSITIVE = "button.admin.positive";
        /// <summary>
        /// These admin keys are registered near the end of the constructor with styles targeting
        /// ButtonState, not the aliased Button type.
        /// </summary>
        public const string BUTTON_ADMIN_NEGATIVE = "button.admin.negative";
        public const string BUTTON_ADMIN_LOGIN = "button.admin.login";
        public const string BUTTON_ADMIN_LOGIN_GOOLE = "button.admin.login.google";

        /// <summary>
        /// Builds a new Image style with height and width both set to diameter and a corner radius
        /// of diameter/2, so the radius is half the side. Integer division rounds an odd diameter
        /// down: 35 gives 17. borderWidth defaults to 0, meaning no border. Each call returns a
        /// new, unregistered Style, so the caller can add setters (as IMG_CIRCLE_CELL does) without
        /// affecting other styles, and must pass the result to Set itself.
        /// </summary>
        private Style cirlceImgStyle(int diameter, int borderWidth=0) {
            var style = new Style (typeof(Image));
            style.Set(VisualElement.HeightRequestProperty, diameter)
                 .Set(VisualElement.WidthRequestProperty, diameter)
                 .Set(Image.CornerRadiusProperty, diameter/2)
                 .Set(Image.BorderWidthProperty, borderWidth);
			return style;
		}

		/// <summary>
		/// Builds and registers every style in one pass; nothing is deferred. The screen width, the
		/// platform checks and the translated app name are therefore taken when the theme is
		/// created. Each style is a local whose setters are chained and then handed to Set with its
		/// key. Order only matters where a local variable is reused for a second style, as in the
		/// grid section.
		/// </summary>
		public Theme ()
        {
			#region Default Color
			// Screen width, read once here and multiplied into the picker width requests further
			// down. For example, a width of 360 gives 108 for PICKER_FOR_SETTINGS (0.3) and 144
			// for both reader pickers (0.4). Later changes in screen size are not reflected in
			// those styles.
			double width = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Width;
            #region Boxview

            // Only the color is styled; the size of the line is left to the BoxView or its
            // container.
            Style? boxviewLine = new Style(typeof(BoxView)).Set(VisualElement.BackgroundColorProperty, DFColorLines);
            Set(BOXVIEW_LINE, boxviewLine);
            #endregion

            #region Buttons

            // Full-width flat button: fixed height 50, border radius 0 for square corners, and
            // bold ColorMenuText on ColorPageHeaderBackground. LABEL_BLUE uses the same pair of
            // colors.
            Style? buttonBlue = new Style(typeof(Button)).Set(View.HorizontalOptionsProperty, LayoutOptions.Fill)
                                                         .Set(VisualElement.BackgroundColorProperty, ColorPageHeaderBackground)
                                                         .Set(VisualElement.HeightRequestProperty, 50)
                                                         .Set(Button.TextColorProperty, ColorMenuText)
                                                         .Set(Button.BorderRadiusProperty, 0)
                                                         .Set(Button.FontAttributesProperty, FontAttributes.Bold);
            Set(BUTTON_BLUE, buttonBlue);

            // Font size depends on the platform: 16 on iOS and 18 on every other platform. The
            // same ternary is repeated in the Google button, LABEL_LOGIN, ENTRY-free LABEL_TITLE
            // style, so these copies only stay in step if each one is edited.
            Style? buttonLogin = new Style(typeof(Button)).Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand).Set(VisualElement.BackgroundColorProperty, ColorLoginBackground).Set(Button.TextColorProperty, Color.White)
                                                          .Set(Button.FontSizeProperty, Device.RuntimePlatform.Equals(Device.iOS) ? 16 : 18)
                                                          .Set(VisualElement.HeightRequestProperty, ENTRY_HEIGHT);
            Set(BUTTON_LOGIN, buttonLogin);

            //google style
            Style? buttonLoginGoogle = new Style(typeof(Button)).Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand)
                                                                .Set(VisualElement.BackgroundColorProperty, Color.Transparent)
                                                                .Set(Button.TextColorProperty, ColorLoginBackground)
                                                                .Set(Button.FontAttributesProperty, FontAttributes.Bold)
                                                                .Set(Button.FontSizeProperty, Device.RuntimePlatform.Equals(Device.iOS) ? 16 : 18)
                                                                .Set(VisualElement.HeightRequestProperty, ENTRY_HEIGHT)
                                                                .Set(Button.BorderWidthProperty, 1)
                                                                .Set(Button.BorderColorProperty, ColorTextGray)
                                                                .Set(Button.CornerRadiusProperty, 5);
            // Registers the outlined variant of the login button: transparent fill, a one-unit
            // ColorTextGray border with corner radius 5, and bold text in ColorLoginBackground.
            // The login button's background color therefore becomes this button's text color.
            Set (BUTTON_GOOGLE_LOGIN, buttonLoginGoogle);

            // A label styled like BUTTON_LOGIN: same background, white text, platform-dependent
            // font size and ENTRY_HEIGHT. It also centers its text on both axes and sets corner
            // radius 5, which the button style does not.
            Style? labelLogin = new Style(typeof(Label)).Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand)
                                                        .Set(VisualElement.BackgroundColorProperty, ColorLoginBackground)
                                                        .Set(Label.TextColorProperty, Color.White)
                                                        .Set(Label.HorizontalTextAlignmentProperty, TextAlignment.Center)
                                                        .Set(Label.VerticalTextAlignmentProperty, TextAlignment.Center)
                                                        .Set(Label.FontSizeProperty, Device.RuntimePlatform.Equals(Device.iOS) ? 16 : 18)
                                                        .Set(VisualElement.HeightRequestProperty, ENTRY_HEIGHT)
                                                        .Set(Label.CornerRadiusProperty, 5);
            Set(LABEL_LOGIN, labelLogin);
          
            // Same centering and white text as LABEL_LOGIN, but bold on ColorDarkGreen. It sets no
            // height or font size, so it sizes to its text unless the element sets those values.
            Style? labellLoginSave = new Style(typeof(Label)).Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand)
                                                        .Set(VisualElement.BackgroundColorProperty, ColorDarkGreen)
                                                        .Set(Label.TextColorProperty, Color.White)
                                                        .Set(Label.HorizontalTextAlignmentProperty, TextAlignment.Center)
                                                        .Set(Label.VerticalTextAlignmentProperty, TextAlignment.Center)
                                                        .Set(Label.FontAttributesProperty, FontAttributes.Bold);
            Set(LABEL_ENROLLMENT_SAVE, labellLoginSave);

            // Only the background is made transparent; text color and size stay as the element or
            // its defaults give them.
            Style? buttonTransparent = new Style(typeof(Button)).Set(VisualElement.BackgroundColorProperty, Color.Transparent);
            Set(BUTTON_TRANSPARENT, buttonTransparent);

            // BUTTON_TRANSPARENT_DISABLE and BUTTON_TRANSPARENT_ENABLE differ only in text color,
            // DFColorText versus DFColorLinks. Neither style sets IsEnabled, so the key chosen
            // decides only the look, not whether the button responds.
            Style? buttonTransparentDisable = new Style(typeof(Button)).Set(VisualElement.BackgroundColorProperty, Color.Transparent)
                                                                       .Set(Button.TextColorProperty, DFColorText);
            Set(BUTTON_TRANSPARENT_DISABLE, buttonTransparentDisable);
            Style? buttonTransparentEnable = new Style(typeof(Button)).Set(VisualElement.BackgroundColorProperty, Color.Transparent)
                                                                      .Set(Button.TextColorProperty, DFColorLinks);
            Set(BUTTON_TRANSPARENT_ENABLE, buttonTransparentEnable);
            // Centered transparent button with ColorRegisterText at font size 14. Unlike
            // BUTTON_TRANSPARENT_LINK, it sets neither a height nor bold text.
            Style? buttonTransparentRight = new Style(typeof(Button)).Set(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand)
                                                                     .Set(Button.TextColorProperty, ColorRegisterText)
                                                                     .Set(VisualElement.BackgroundColorProperty, Color.Transparent)
                                                                     .Set(Button.FontSizeProperty, 14);
            Set(BUTTON_TRANSPARENT_RIGHT, buttonTransparentRight);
            // Link-like button: bold size-14 text in ColorLoginBackground on a transparent
            // background, with a height request of 18, only a few units above the font size.
            Style? buttonTransparentLink = new Style(typeof(Button)).Set(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand)
                                                                   .Set(Button.TextColorProperty, ColorLoginBackground)
                                                                   .Set(VisualElement.BackgroundColorProperty, Color.Transparent)
                                                                   .Set(Button.FontSizeProperty, 14)
                                                              .Set(Button.FontAttributesProperty, FontAttributes.Bold)
                                                                .Set(VisualElement.HeightRequestProperty, 18);
            
            Set(BUTTON_TRANSPARENT_LINK, buttonTransparentLink); 
            #endregion

            #region Entry

            // Centered entry, 272 wide, with padding 20 on all sides. IMG_GOOGLE_BUTTON uses the
            // same 272 width. The background is a literal hex value held in no field.
            Style? entryStyleLogin = new Style(typeof(Entry))
                .Set(View.HorizontalOptionsProperty, LayoutOptions.Center)
                .Set(VisualElement.WidthRequestProperty, 272)
                .Set(Entry.PaddingProperty, 20).Set(VisualElement.BackgroundColorProperty, Color.FromHex("#eceff6"));
            
            Set(ENTRY_LOGIN, entryStyleLogin);

            // Configures entry cells through the base theme's SetCell rather than a Style. The
            // action receives the EntryCell and gives it a numeric keyboard and end-aligned text.
            SetCell<EntryCell>(ENTRY_NUMBER, c =>
            {
                c.Keyboard = Keyboard.Numeric;
                c.HorizontalTextAlignment = TextAlignment.End;
            });

            // Bordered entry that fills the width and centers vertically. It has a one-unit
            // ColorTextGray border, corner radius 5, white background, a placeholder color from a
            // literal hex value, font size 16, and height 45 on iOS or 40 elsewhere.
            Style? are = new Style(typeof(Entry))
                         .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                         .Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand)
                         .Set(Entry.PlaceholderColorProperty, Color.FromHex("#7e7979"))
                         .Set(Entry.FontSizeProperty, 16)
                         .Set(Entry.BorderWidthProperty, 1)
                         .Set(Entry.BorderColorProperty, ColorTextGray)
                         .Set(Entry.CornerRadiusProperty, 5)
                         .Set(VisualElement.HeightRequestProperty, Device.RuntimePlatform.Equals(Device.iOS) ? 45 : 40)
                         .Set(VisualElement.BackgroundColorProperty, Color.White);
            Set(ENTRY_IMAGE_ENTRY, are);
            
            // Fixed 180-wide entry pushed to the end of its row by EndAndExpand. IsPassword is set
            // in the style, so any entry using this key masks its text unless a local value turns
            // masking off.
            Style? entryPassword = new  Style(typeof(Entry)).Set(VisualElement.WidthRequestProperty, 180).Set(Entry.FontSizeProperty, 15).Set(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand).Set(Entry.IsPasswordProperty, true);
            Set(ENTRY_PASSWORD, entryPassword);
            #endregion

            #region Grid
            // Both menu grid styles put their row and column definitions inside the style, so
            // every Grid using either key gets that layout. The DFColorMenu background shows
            // wherever no child covers the grid, including the narrow separator columns if they
            // are left empty.
            Style? gridMenu = new Style(typeof(Grid))
                              .Set(VisualElement.BackgroundColorProperty, DFColorMenu);

            // A single row at the default star height. This one collection instance is set on both
            // GRID_MENU and GRID_MENU_2.
            RowDefinitionCollection rowDefinitions = new RowDefinitionCollection
                                                     {
                                                         new RowDefinition()
                                                     };


            // Five columns: three default star columns sharing the remaining width equally, with a
            // GRID_LINE_WIDTH column between each neighbouring pair.
            ColumnDefinitionCollection columnDefinition = new ColumnDefinitionCollection
                                                          {
                                                              new ColumnDefinition(),
                                                              new ColumnDefinition
                                                              {
                                                                  Width = GRID_LINE_WIDTH
                                                              },
                                                              new ColumnDefinition(),
                                                              new ColumnDefinition
                                                              {
                                                                  Width = GRID_LINE_WIDTH
                                                              },
                                                              new ColumnDefinition()
                                                          };


            gridMenu.Set(Grid.RowDefinitionsProperty, rowDefinitions)
                    .Set(Grid.ColumnDefinitionsProperty, columnDefinition);
            Set(GRID_MENU, gridMenu);

            // gridMenu is pointed at a second, new Style. GRID_MENU keeps the first object,
            // because Set received that object before this reassignment.
            gridMenu = new Style(typeof(Grid))
                       .Set(VisualElement.BackgroundColorProperty, DFColorMenu)
                       .Set(Grid.RowDefinitionsProperty, rowDefinitions);

            // columnDefinition is pointed at a new collection instead of being cleared, which
            // leaves the five-column collection already given to GRID_MENU unchanged. GRID_MENU_2
            // gets three columns: two star columns around one separator.
            columnDefinition = new ColumnDefinitionCollection
                               {
                                   new ColumnDefinition(),
                                   new ColumnDefinition
                                   {
                                       Width = GRID_LINE_WIDTH
                                   },
                                   new ColumnDefinition()
                               };

            gridMenu.Set(Grid.ColumnDefinitionsProperty, columnDefinition);
            Set(GRID_MENU_2, gridMenu);
            #endregion

            #region Icons
            // Registered under STACKLAYOUT_FILL_HORIZONTAL: a horizontal stack with padding 8 that
            // expands to fill space in both directions.
            Style? iconHorizontal = new Style(typeof(StackLayout))
                                    .Set(StackLayout.OrientationProperty, StackOrientation.Horizontal)
                                    .Set(Layout.PaddingProperty, 8)
                                    .Set(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand)
                                    .Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            Set(STACKLAYOUT_FILL_HORIZONTAL, iconHorizontal);

            // Square 30 by 30 icon, centered on both axes and taking any extra space its parent
            // layout offers.
            Style? iconImgButton = new Style(typeof(Image))
                                   .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                                   .Set(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand)
                                   .Set(VisualElement.HeightRequestProperty, 30)
                .Set(VisualElement.WidthRequestProperty, 30);
            Set(ICON_IMG_BUTTON, iconImgButton);

            // Only the height (12) is requested. The width is left to the image and its layout,
            // and the icon is placed at the start of its row.
            Style? styleIconImgEntry = new Style(typeof(Image))
                                       .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                                       .Set(View.HorizontalOptionsProperty, LayoutOptions.Start)
                                       .Set(VisualElement.HeightRequestProperty, 12);
            Set(ICON_IMG_ENTRY, styleIconImgEntry);
            #endregion

            #region Images
            // Map image with a fixed height of 300 that stretches across the available width.
            Style? imageMap = new Style(typeof(Image));
            imageMap.Set(VisualElement.HeightRequestProperty, 300)
                    .Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            Set(IMG_MAP, imageMap);


            // IMG_CELL, IMG_CELL_MENU and IMG_CELL_RIGHT are square icons of 30, 20 and 30 units.
            // They differ in placement: vertically centered; vertically centered and expanding;
            // and pushed to the end of the row.
            Style? cellImage = new Style(typeof(Image));
            cellImage.Set(VisualElement.HeightRequestProperty, 30)
                     .Set(VisualElement.WidthRequestProperty, 30)
                     .Set(View.VerticalOptionsProperty, LayoutOptions.Center);
            Set(IMG_CELL, cellImage);

            Style? cellImageMenu = new Style(typeof(Image));
            cellImageMenu.Set(VisualElement.HeightRequestProperty, 20)
                         .Set(VisualElement.WidthRequestProperty, 20)
                         .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            Set(IMG_CELL_MENU, cellImageMenu);

            Style? cellImageRight = new Style(typeof(Image));
            cellImageRight.Set(VisualElement.HeightRequestProperty, 30)
                          .Set(VisualElement.WidthRequestProperty, 30)
                          .Set(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
            Set(IMG_CELL_RIGHT, cellImageRight);

            // A 100-unit circle (corner radius 100/2 = 50) with a 2-unit black border, vertically
            // centered. The extra setters go on the fresh style that cirlceImgStyle returned, so
            // IMG_CIRCLE_LOGIN is unaffected.
            var cellImageCircle = cirlceImgStyle(100, 2);
			cellImageCircle.Set(Image.BorderColorProperty, Color.Black);
			cellImageCircle.Set(View.VerticalOptionsProperty, LayoutOptions.Center);
            Set(IMG_CIRCLE_CELL, cellImageCircle);

            // Uses SIZE_LOGO, giving 36 by 36 with radius 18. No border is drawn because
            // borderWidth keeps its default of 0.
            var imageCirlceLogin = cirlceImgStyle(SIZE_LOGO);
            Set(IMG_CIRCLE_LOGIN, imageCirlceLogin);

            // Square company logo, SIZE_LOGO_BAR (48) on each side.
            Style? companyLogoImg = new Style(typeof(Image));
            companyLogoImg.Set(VisualElement.HeightRequestProperty, SIZE_LOGO_BAR).Set(VisualElement.WidthRequestProperty, SIZE_LOGO_BAR);
            Set(IMG_COMPANY_LOGO, companyLogoImg);


            // Square domain image, 64 on each side.
            Style? domainStyle = new Style(typeof(Image));
            domainStyle.Set(VisualElement.WidthRequestProperty, 64).Set(VisualElement.HeightRequestProperty, 64);
            Set(IMG_DOMAIN, domainStyle);

            // Only the width (272, the same as ENTRY_LOGIN) is requested; the height follows the
            // image.
            Style? google = new Style(typeof(Image));
            google.Set(VisualElement.WidthRequestProperty, 272);
            Set(IMG_GOOGLE_BUTTON, google);

            // A style with no setters. Elements using IMG_RSSI keep their own values, while the
            // key still resolves to a style.
            Style? rssiStyle = new Style(typeof(Image));
            Set(IMG_RSSI, rssiStyle);


            // Small status image, width 20, placed at the top and pushed to the end of its row.
            Style? stkInstalledStyle = new Style(typeof(Image));
            stkInstalledStyle.Set(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand)
                             .Set(View.VerticalOptionsProperty, LayoutOptions.Start)
                             .Set(VisualElement.WidthRequestProperty, 20);
            Set(IMG_STK_INSTALLED, stkInstalledStyle);
            #endregion

            #region Labels
            // LABEL_ACCOUNT and LABEL_SESSION use identical setters but are two separate Style
            // objects, so either can be changed without the other. LABEL_LOG_FILES uses the same
            // setters minus the bold.
            Style? adminAccountStyle = new Style(typeof(Label));
            adminAccountStyle.Set(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand)
                             .Set(View.VerticalOptionsProperty, LayoutOptions.Center)
                             .Set(Label.TextColorProperty, DFColorAccount)
                             .Set(Label.FontAttributesProperty, FontAttributes.Bold);
            Set(LABEL_ACCOUNT, adminAccountStyle);

            Style? adminSessionStyle = new Style(typeof(Label));
            adminSessionStyle.Set(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand)
                             .Set(View.VerticalOptionsProperty, LayoutOptions.Center)
                             .Set(Label.TextColorProperty, DFColorAccount)
                             .Set(Label.FontAttributesProperty, FontAttributes.Bold);
            Set(LABEL_SESSION, adminSessionStyle);

            Style? labelAccesCenterStyle = new Style(typeof(Label));
            labelAccesCenterStyle.Set(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand)
                                 .Set(View.VerticalOptionsProperty, LayoutOptions.Center)
                                 .Set(Label. TextColorProperty, DFColorAccount);
            Set(LABEL_LOG_FILES, labelAccesCenterStyle);

            // Only vertical centering and bold are set; color and size come from the element.
            Style? labelBold = new Style(typeof(Label));
            labelBold.Set(View.VerticalOptionsProperty, LayoutOptions.Center).Set(Label.FontAttributesProperty, FontAttributes.Bold);
            Set(LABEL_BOLD, labelBold);

            // Banner-like label: height 75, text centered on both axes, bold ColorMenuText on
            // ColorPageHeaderBackground, with the same colors as BUTTON_BLUE.
            Style? labelBlue = new Style(typeof(Label))
                               .Set(View.HorizontalOptionsProperty, LayoutOptions.Fill)
                               .Set(View.VerticalOptionsProperty, LayoutOptions.StartAndExpand)
                               .Set(Label.VerticalTextAlignmentProperty, TextAlignment.Center)
                               .Set(Label.HorizontalTextAlignmentProperty, TextAlignment.Center)
                               .Set(VisualElement.BackgroundColorProperty, ColorPageHeaderBackground)
                               .Set(VisualElement.HeightRequestProperty, 75)
                               .Set(Label.TextColorProperty, ColorMenuText)
                               .Set(Label.FontAttributesProperty, FontAttributes.Bold);
            Set(LABEL_BLUE, labelBlue);

            // Menu-cell text: bold, size 13, in ColorMenuItemText, vertically centered.
            Style? cellMenu = new Style(typeof(Label));
            cellMenu.Set(View.VerticalOptionsProperty, LayoutOptions.Center)
                    .Set(Label.FontSizeProperty, 13)
                    .Set(Label.FontAttributesProperty, FontAttributes.Bold)
                    .Set(Label.TextColorProperty, ColorMenuItemText);
            Set(LABEL_CELL_MENU, cellMenu);

            // LABEL_DESCRIPTION and LABEL_DESC both use font size 12 and differ only in color:
            // DFColorSubTitle versus white.
            Style? buildingStylDesc = new Style(typeof(Label));
            buildingStylDesc.Set(Label.FontSizeProperty, 12).Set(Label.TextColorProperty, DFColorSubTitle);
            Set(LABEL_DESCRIPTION, buildingStylDesc);

            Style? labelDescStyle = new Style(typeof(Label));
            labelDescStyle.Set(Label.FontSizeProperty, 12).Set(Label.TextColorProperty, Color.White);
            Set(LABEL_DESC, labelDescStyle);

            // Centers the label itself on both axes without changing text alignment, color or
            // size.
            Style? buildingStylCenter = new Style(typeof(Label));
            buildingStylCenter.Set(View.VerticalOptionsProperty, LayoutOptions.Center)
                              .Set(View.HorizontalOptionsProperty, LayoutOptions.Center);
            Set(LABEL_CENTER, buildingStylCenter);

            // Stored under LABEL_TITLE_LOGIN: placed at the start on both axes, with ColorTextGray
            // text.
            Style? buildingStylCenterTitle = new Style(typeof(Label));
            buildingStylCenterTitle.Set(View.VerticalOptionsProperty, LayoutOptions.Start)
                                   .Set(View.HorizontalOptionsProperty, LayoutOptions.Start)
                                   .Set(Label.TextColorProperty, ColorTextGray);
            Set(LABEL_TITLE_LOGIN, buildingStylCenterTitle);

            // Sets IsVisible to false, so labels with this key start hidden. A value set directly
            // on the element takes precedence over a style setter, which is how such a label can
            // be shown.
            Style? buildingStyleActivationTitle = new Style(typeof(Label));
            buildingStyleActivationTitle.Set(View.IsVisibleProperty, false).Set(Label.TextColorProperty,   Color.Black);
            Set(LABEL_ACTIVATION_TITLE_LOGIN, buildingStyleActivationTitle);

            // Bold size-20 gray text, centered on both axes.
            Style? buildingWalletLogin = new Style(typeof(Label));
            buildingWalletLogin.Set(View.VerticalOptionsProperty, LayoutOptions.Center)
                               .Set(View.HorizontalOptionsProperty, LayoutOptions.Center)
                               .Set(Label.TextColorProperty,   Color.Gray)
                               .Set(Label.FontSizeProperty, 20)
                            .Set(Label.FontAttributesProperty, FontAttributes.Bold);

            Set(LABEL_WALLET_LOGIN, buildingWalletLogin);


            // Gray centered label with a top margin of 10 (Thickness left, top, right, bottom = 0,
            // 10, 0, 0) and a height request of 30.
            Style? buildingAdmin = new Style(typeof(Label));
            buildingAdmin.Set(View.VerticalOptionsProperty, LayoutOptions.Center)
                         .Set(View.HorizontalOptionsProperty, LayoutOptions.Center)
                         .Set(Label.TextColorProperty, Color.Gray)
                         .Set(View.MarginProperty, new Thickness(0,10,0,0))
                         .Set(VisualElement.HeightRequestProperty, 30);
        Set(LABEL_ADMIN_LOGIN, buildingAdmin);

            // Bold size-13 link text placed at the end on both axes. Its color is the same hex as
            // ColorLoginBackground, but written literally.
            Style? linkUp = new Style(typeof(Label));
            linkUp.Set(View.VerticalOptionsProperty, LayoutOptions.End)
                  .Set(View.HorizontalOptionsProperty, LayoutOptions.End)
                  .Set(Label.TextColorProperty, Color.FromHex("#294779"))
                  .Set(Label.FontSizeProperty, 13)
                  .Set(Label.FontAttributesProperty, FontAttributes.Bold);
            Set(LABEL_LINK_LOGIN, linkUp);


            // Size-20 centered label. Thickness(30, 0) gives 30 on the left and right and 0 on the
            // top and bottom.
            Style? labelCenterLarge = new Style(typeof(Label));
            labelCenterLarge.Set(View.VerticalOptionsProperty, LayoutOptions.Center)
                            .Set(View.HorizontalOptionsProperty, LayoutOptions.Center)
                            .Set(Label.FontSizeProperty, 20).Set(View.MarginProperty, new Thickness(30, 0));
            Set(LABEL_CENTER_LARGE, labelCenterLarge);

            // Building-access text pair: the detail label is size 12 in
            // ColorBuildingAccessTextDetail; the title below is bold size 13 in
            // ColorPageHeaderBackground.
            Style? buildingAccesDetail = new Style(typeof(Label));
            buildingAccesDetail.Set(Label.TextColorProperty, ColorBuildingAccessTextDetail).Set(Label.FontSizeProperty, 12);
            Set(LABEL_BUILDINGACCESS_DETAIL, buildingAccesDetail);


            Style? buildingAccesTitle = new Style(typeof(Label));
            buildingAccesTitle.Set(Label.FontSizeProperty, 13).Set(Label.FontAttributesProperty, FontAttributes.Bold).Set(Label.TextColorProperty, ColorPageHeaderBackground);
            Set(LABEL_BUILDINGACCESS_TITLE, buildingAccesTitle);

            // Sets only the text color, DFColorHeader. LABEL_HEADER_INSTALLER below adds centering
            // and size 13.
            Style? labelHeaderName = new Style(typeof(Label));
            labelHeaderName.Set(Label.TextColorProperty, DFColorHeader);
            Set(LABEL_HEADER, labelHeaderName);

            Style? labelHeaderinstaller = new Style(typeof(Label));
            labelHeaderinstaller.Set(Label.TextColorProperty, DFColorHeader)
                                .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                                .Set(Label.HorizontalTextAlignmentProperty, TextAlignment.Center)
                                .Set(Label.FontSizeProperty, 13);
            Set(LABEL_HEADER_INSTALLER, labelHeaderinstaller);

            // Stored under LABEL_IMG_BUTTON: bold size-13 ColorLoginItemText with padding 5
            // through the Draritia Label padding property, placed at the start and expanding.
            Style? labelCommand = new Style(typeof(Label));
            labelCommand.Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                        .Set(Label.FontAttributesProperty, FontAttributes.Bold)
                        .Set(Label.FontSizeProperty, 13)
                        .Set(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand)
                        .Set(Label.PaddingProperty, 5)
                        .Set(Label.TextColorProperty, ColorLoginItemText);
            Set(LABEL_IMG_BUTTON, labelCommand);

            // LABEL_LEFT and LABEL_RIGHT only set horizontal placement: StartAndExpand versus
            // EndAndExpand.
            Style? labelLeft = new Style(typeof(Label));
            labelLeft.Set(View.HorizontalOptionsProperty, LayoutOptions.StartAndExpand);
            Set(LABEL_LEFT, labelLeft);

            // Sets only the text color, ColorMenuText.
            Style? labelMenuMenu = new Style(typeof(Label));
            labelMenuMenu.Set(Label.TextColorProperty, ColorMenuText);

            Set(LABEL_MENU, labelMenuMenu);


            // Stored under LABEL_BUILDINGSYSTEM but targets Label. It is bold, with a fixed height
            // of 100 and text aligned to the top of that height.
            Style? labelBuildingSystem = new Style(typeof(Label));
            labelBuildingSystem.Set(Label.VerticalTextAlignmentProperty, TextAlignment.Start)
                               .Set(Label.FontAttributesProperty, FontAttributes.Bold)
                               .Set(VisualElement.HeightRequestProperty, 100);
            Set(LABEL_BUILDINGSYSTEM, labelBuildingSystem);


            Style? labelRight = new Style(typeof(Label));
            labelRight.Set(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
            Set(LABEL_RIGHT, labelRight);


            // FontAttributes.None is set explicitly, so labels with this key are not bold unless
            // set locally. Black size-15 text, vertically centered.
            Style? labelSecurity = new Style(typeof(Label));
            labelSecurity.Set(Label.TextColorProperty, Color.Black)
                         .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                         .Set(Label.VerticalTextAlignmentProperty, TextAlignment.Center)
                         .Set(Label.FontAttributesProperty, FontAttributes.None)
                         .Set(Label.FontSizeProperty, 15);
            Set(LABEL_SECURITY, labelSecurity);

            // Sets only font size 12.
            Style? labelSmall = new Style(typeof(Label));
            labelSmall.Set(Label.FontSizeProperty, 12);
            Set(LABEL_SMALL, labelSmall);

            // The formatted text is stored in the style, so every label using LABEL_TITLE shows
            // TranslationData.APP_NAME as one span with its own DFColorTitle color and DFSizeTitle
            // size of 32. All those labels share this one FormattedString object, and the app name
            // is read when the theme is built.
            Style? labelTitleStyle = new Style(typeof(Label));
            FormattedString title = new FormattedString();
            title.Spans.Add(new Span { Text = TranslationData.APP_NAME,ForegroundColor = DFColorTitle, FontSize = DFSizeTitle });
            labelTitleStyle.Set(Label.FormattedTextProperty, title)
                           .Set(View.HorizontalOptionsProperty, LayoutOptions.Center)
                           .Set(Label.FontAttributesProperty, FontAttributes.Bold)
                           .Set(Label.FontSizeProperty, Device.RuntimePlatform.Equals(Device.iOS) ? 16 : 18);
            Set(LABEL_TITLE, labelTitleStyle);
            #endregion

            #region Pickers
            // Pushes the picker to the end of its row without setting a width.
            Style? pickerEnd = new Style (typeof(Picker));
            pickerEnd.Set(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
            Set(PICKER_END, pickerEnd);

            // End-aligned picker whose width is 0.3 of the screen width read at construction, with
            // font size 15.
            Style? pickerSettings = new Style (typeof(Picker));
            pickerSettings.Set(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand)
                          .Set(VisualElement.WidthRequestProperty, width * 0.3)
                          .Set(Picker.FontSizeProperty,                     15);
            Set(PICKER_FOR_SETTINGS, pickerSettings);

            // PICKER_FOR_READER_PARAM and PICKER_FOR_READER_SERVICE have identical setters (width
            // 0.4 of the screen width) but are separate Style objects.
            Style? pickerReaderParam = new Style (typeof(Picker));
            pickerReaderParam.Set(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand)
                             .Set(VisualElement.WidthRequestProperty, width * 0.4);
            Set(PICKER_FOR_READER_PARAM, pickerReaderParam);

            Style? pickerReaderService = new Style (typeof(Picker));
            pickerReaderService.Set(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand)
                               .Set(VisualElement.WidthRequestProperty, width * 0.4);
            Set(PICKER_FOR_READER_SERVICE, pickerReaderService);
            #endregion

            #region StackLayouts
            // Left and right halves of the building-access layout. Both fill and expand; they
            // differ in background and in left padding, 5 versus 10, with a top padding of 5 on
            // each.
            Style? stackBuildingAccesLeft = new Style(typeof(StackLayout));
            stackBuildingAccesLeft.Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand)
                                  .Set(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand)
                                  .Set(VisualElement.BackgroundColorProperty, ColorMenuItemTextBackground)
                                  .Set(Layout.PaddingProperty, new Thickness(5, 5, 0, 0));
            Set (STACK_BUILDINGACCESS_LEFT, stackBuildingAccesLeft);

            Style? stackBuildingAccesRight = new Style(typeof(StackLayout));
            stackBuildingAccesRight.Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand)
                                   .Set(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand)
                                   .Set(VisualElement.BackgroundColorProperty, ColorBuildingAccessDetailBackground)
                                   .Set(Layout.PaddingProperty, new Thickness(10, 5, 0, 0));
            Set (STACK_BUILDINGACCESS_RIGHT, stackBuildingAccesRight);

            // Thickness(15, 15, 0, 15) pads the left, top and bottom by 15 and leaves the right at
            // 0, on DFColorBackground.
            Style? stackHeader = new Style(typeof(StackLayout));
            stackHeader.Set(Layout.PaddingProperty, new Thickness(15, 15, 0, 15))
                       .Set(VisualElement.BackgroundColorProperty, DFColorBackground);
            Set (STACK_HEADER, stackHeader);

            // Installer header: fixed height 50, top padding 2, and spacing 0 so children sit
            // flush against each other.
            Style? stackHeaderInstaller = new Style(typeof(StackLayout));
            stackHeaderInstaller.Set(Layout.PaddingProperty, new Thickness(0, 2, 0, 0))
                                .Set(VisualElement.BackgroundColorProperty, DFColorBackground)
                                .Set(VisualElement.HeightRequestProperty, 50)
                                .Set(StackLayout.SpacingProperty,         0);
            Set (STACK_HEADER_INSTALLER, stackHeaderInstaller);


            // Vertical stack with padding 20 on every side, centered vertically in its parent.
            Style? stackLayoutVertical = new Style(typeof(StackLayout));
            stackLayoutVertical.Set(StackLayout.OrientationProperty, StackOrientation.Vertical)
                               .Set(Layout.PaddingProperty, 20)
                               .Set(View.VerticalOptionsProperty, LayoutOptions.Center);
            Set (STACKLAYOUT_CENTER_VERTICAL, stackLayoutVertical);

            #endregion

            #region Sliders
            // The minimum-track color uses the same hex as DFColorLinks, written literally. The
            // maximum-track color is a literal gray held in no field.
            Style? sliderSettingStyle = new Style (typeof(Slider));
            sliderSettingStyle.Set(Slider.MaximumTrackColorProperty, Color.FromHex("#B7B7B7"))
                              .Set(Slider.MinimumTrackColorProperty, Color.FromHex("#007AFF"));
            Set(SLIDER_SETTING, sliderSettingStyle);
            #endregion

            #region Buttons
            // ButtonState styles use height 60 and corner radius 30, half the height, so the ends
            // are fully rounded. The radius is cast to float and the height written as the double
            // 60.0, and the later ButtonState styles repeat these forms. UpperCaseText is true,
            // and Thickness(30, 0) insets the button 30 on the left and right.
            Style? buttonDeviceSetting = new Style(typeof(ButtonState))
                .Set(ButtonState.UpperCaseTextProperty, true)
                .Set(VisualElement.HeightRequestProperty, 60.0)
                .Set(ButtonState.CornerRadiusProperty, (float)30)
                .Set(View.MarginProperty, new Thickness(30, 0))
                .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                .Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand)
                .Set(ButtonState.ButtonBackgroundColorProperty, Color.FromHex("#5f9632"))
                .Set(ButtonState.TextColorProperty, Color.White);


            Set(BUTTON_ADMIN_POSITIVE, buttonDeviceSetting);

            // Same shape as BUTTON_ADMIN_POSITIVE; only the background and text colors differ,
            // both literal hex values.
            Style? buttonDeviceRemoveSetting = new Style(typeof(ButtonState))
                                            .Set(ButtonState.UpperCaseTextProperty, true)
                                            .Set(VisualElement.HeightRequestProperty, 60.0)
                                            .Set(ButtonState.CornerRadiusProperty, (float)30)
                                            .Set(View.MarginProperty, new Thickness(30, 0))
                                            .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                                            .Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand)
                                            .Set(ButtonState.ButtonBackgroundColorProperty, Color.FromHex("#e9eaeb"))
                                            .Set(ButtonState.TextColorProperty, Color.FromHex("#e66d67"));

            Set(BUTTON_ADMIN_NEGATIVE, buttonDeviceRemoveSetting);

            // Same shape with no margin. No colors are set, so background and text color come from
            // the element or its defaults.
            Style? buttonAdminLogin = new Style(typeof(ButtonState))
                                            .Set(ButtonState.UpperCaseTextProperty, true)
                                            .Set(VisualElement.HeightRequestProperty, 60.0)
                                            .Set(ButtonState.CornerRadiusProperty, (float)30)
                                            .Set(View.MarginProperty, new Thickness(0, 0))
                                            .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                                            .Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);

            Set(BUTTON_ADMIN_LOGIN, buttonAdminLogin);


            // Like BUTTON_ADMIN_LOGIN, but UpperCaseText is false, so text keeps the case it is
            // given, and the font is bold.
            Style? buttonAdminLoginGoogle = new Style(typeof(ButtonState))
                                   .Set(ButtonState.UpperCaseTextProperty, false)
                                   .Set(VisualElement.HeightRequestProperty, 60.0)
                                   .Set(ButtonState.CornerRadiusProperty, (float)30)
                                    .Set(ButtonState.FontAttributesProperty, FontAttributes.Bold)
                                   .Set(View.MarginProperty, new Thickness(0, 0))
                                   .Set(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand)
                                   .Set(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            Set(BUTTON_ADMIN_LOGIN_GOOLE, buttonAdminLoginGoogle);

            #endregion

            #region TextCell
            // A SetCell call with no key. Its action end-aligns text, the same alignment
            // ENTRY_NUMBER sets, but without the numeric keyboard. Which cells receive it is
            // decided by the base theme.
            SetCell<EntryCell>(cell =>
            {
                cell.HorizontalTextAlignment = TextAlignment.End;
            });

            #endregion


        }
        #endregion
    }
}
