/*
 * Holds the app's shared UI values: image file names, row heights, paddings, font sizes,
 * card-matching thresholds, web address text, Wi-Fi and signal icon sets, and animation settings.
 * Most entries are compile-time consts. The themed launcher images are static readonly fields,
 * each choosing one of two file names at type initialization by testing the theme's Admin_Color.
 * Nothing here can be reassigned after initialization, so every value is fixed for the life of the
 * process.
 */
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib;
namespace com.cyrodor.Access.Const
{
    /// <summary>
    /// Const members are copied into each calling assembly at compile time, so changing one needs
    /// those callers rebuilt. The static readonly members are instead read from this class at run
    /// time.
    /// </summary>
    public static class RES
    {
        #region Dimentionss
        public const string APP_ICON = "app_icon.png";

        public const string APP_BACKGROUND = "background.png";

        /// <summary>
        /// Ordinary cells are 90 high and role cells 50, so a role row is 50/90, about 0.56 of a
        /// regular row.
        /// </summary>
        public const int CELL_HEIGHT = 90;
        public const int ROLE_CELL_HEIGHT = 50;
        public const string Android_GCM_SENDERID = "YOUR_GCM_SENDER_ID";

        /// <summary>
        /// Held as a double, unlike the int cell heights above, so it can be assigned where
        /// fractional sizes are accepted.
        /// </summary>
        public const double BUILDINGACCESS_DETAIL_LEFT_WIDTH = 110;

        /// <summary>
        /// A folder name rather than a size, even though it sits in the dimensions region.
        /// </summary>
        public const string CAMERA_IMAGE_FOLDER = "CyroDorCamera";

        #endregion Dimentionss
        #region Images

        /// <summary>
        /// Image constants from here on are bare file names with no folder part. Several come in
        /// colored sets, so a view changes the picture by swapping one constant for its sibling.
        /// </summary>
        public const string IMG_ACCOUNT_MENU = "account.png";

        public const string IMG_BUILDINGACCESS = "credentials.png";

        public const string IMG_BUILDING_ICON = "building_icon.png";

        /// <summary>
        /// Green, red and orange versions of IMG_BUILDING_ICON. The pins and circles further down
        /// repeat this color scheme.
        /// </summary>
        public const string IMG_BUILDING_ICON_GREEN = "building_icon_green.png";

        public const string IMG_BUILDING_ICON_RED = "building_icon_red.png";

        public const string IMG_BUILDING_ICON_ORANGE = "building_icon_orange.png";

        public const string IMG_BUILDING_MAP = "building_map.png";

        public const string IMG_CANCEL = "cancel.png";

        public const string IMG_CERT = "cert.png";

        public const string IMG_CERTIFICATE_LOGIN = "cer_login.png";

        public const string IMG_CLEAR = "clear.png";

        public const string IMG_CLEAR_SERVER_URL = "clear_server_url.png";

        public const string IMG_CONTACT = "contact.png";

        public const string IMG_DEFAULT_AVATAR = "defaultavatar.jpg";

        public const string IMG_DOMAIN_LOGO = "domain_logo.png";

        public const string IMG_DONE = "done.png";

        public const string IMG_EMPTY_LOGO = "empty_logo.png";

        public const string IMG_EXCLAIMATION = "exclaimation.png";

        /// <summary>
        /// Enabled and disabled fingerprint images form a pair, so a view switches state by
        /// swapping these two names.
        /// </summary>
        public const string IMG_FINGERPRINT = "fingerprint.png";

        public const string IMG_FINGERPRINT_DISABLED = "fingerprint_disabled.png";

        public const string IMG_INFO = "info.png";
        /// <summary>
        /// Both white marks share the ic_ naming pattern, unlike IMG_INFO above.
        /// </summary>
        public const string IMG_INFO_WHITE = "ic_info_mark_white.png";
        public const string IMG_QUESTION = "ic_question_mark_white.png";

        public const string IMG_LOCATION = "location.png";

        public const string IMG_MAP = "map.png";

        public const string IMG_MAIL = "mail.png";

        public const string IMG_MOVE_DOWN = "MoveDown.png";

        public const string IMG_MOVE_UP = "MoveUp.png";

        /// <summary>
        /// Pin images in the same green, orange and red set as the building icons.
        /// </summary>
        public const string IMG_PIN_GREEN = "green_pin.png";

        public const string IMG_PIN_ORANGE = "orange_pin.png";

        public const string IMG_PIN_RED = "red_pin.png";

        public const string IMG_TICK_CLEAR = "cleartick.png";

        /// <summary>
        /// Four tick variants: blue, plain, gray, and the clear tick above.
        /// </summary>
        public const string IMG_TICK_ICON_BLUE = "check_blue.png";
        public const string IMG_TICK_ICON = "tick.png";
        public const string IMG_TICK_ICON_GRAY = "gray_tick.png";
        public const string IMG_READER_INSTALLED = "installed.png";

        public const string IMG_ROTATE_RIGHT = "rotate_right.png";

        /// <summary>
        /// Three logo names plus a blue version of the launcher logo below. Each is a separate
        /// file, not a tinted copy.
        /// </summary>
        public const string IMG_CYRODOR_LOGO = "launcher_logo.png";
        public const string IMG_APP_LOGO = "app_logo.png";
        public const string IMG_APP_LOGO_WHITE = "Cyrodor_Logo_White.png";

        public const string IMG_CYRODOR_LOGO_BLUE = "launcher_logo_blue.png";

        public const string IMG_TAB_MAP = "tab_map.png";

        public const string IMG_TAB_BUILDING = "tab_building.png";

        public const string IMG_USER_LOCATION = "user_location.png";

        public const string IMG_SERVER = "server_url.png";

        public const string IMG_SMALL_TICK = "small_tick.png";

        public const string IMG_SYNCING_FAILED = "ic_disclaimer.png";

        public const string IMG_WHITE_INFO = "white_info.png";

        public const string IMG_ROTATE_LEFT = "rotate_left.png";

        public const string IMG_NEXT = "next.png";

        public const string IMG_NEXT_BLACK = "next_black.png";

        public const string IMG_NEXT_GREEN = "next_green.png";
        /// <summary>
        /// Set once, during type initialization, at the latest by the first read of one of these
        /// fields. The theme's Admin_Color is turned to text with ToString("X2") and compared with
        /// a fixed string. A match gives the first file name; anything else gives the second.
        /// AppTheme.Instance() must therefore be usable by then, and a later theme change does not
        /// update these fields.
        /// </summary>
        public static readonly string IMG_ADMIN_INSTALLER = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_admin_installer.png" : "launcher_logo_subadmin_installer.png";
        /// <summary>
        /// Each field in this block repeats the same test, calling AppTheme.Instance() and
        /// formatting the color again, so the check runs once per field.
        /// </summary>
        public static readonly string IMG_GLOBAL_MAP = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_global_map.png" : "launcher_logo_sub_global_map.png";
        public static readonly string IMG_INSTALLER_SETTING = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "settings-admin-installer.png": "settings-subadmin-installer.png";
        public static readonly string IMG_LIST_ACC = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_list_account.png" : "launcher_logo_list_account_sub.png";
        public static readonly string IMG_MAIN_MENU = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_main_menu.png" : "launcher_logo_subadmin_main_menu.png";
        public static readonly string IMG_READER_MAP = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_readermap.png": "launcher_logo_sub_readermap.png";
  
        /// <summary>
        /// The self-enrollment images follow the same two-way choice between a main file and a
        /// subadmin file.
        /// </summary>
        public static readonly string IMG_SELF_ENROLLMENT = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_self_enrollment.png" : "launcher_logo_subadmin_selfenrollment.png";
        public static readonly string IMG_SELF_ENROLLMENT_CARD = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_self_enrollment_card.png" : "launcher_logo_subadmin_selfenrollment_card.png";
        public static readonly string IMG_SELF_ENROLLMENT_CARD_TO_PHONE = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_self_enrollment_card_to_phone.png": "launcher_logo_subadmin_self_enrollmentpg";
        public static readonly string IMG_SELF_ENROLLMENT_PROBLEM = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_self_enrollment_problem.png" : "launcher_logo_subadmin_self_enrollmentmp.png";
        public static readonly string IMG_WALLET = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_wallet.png" : "launcher_logo_subadmin_wallteb.png";
        public static readonly string IMG_GENERAL_SETTING = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_general_settings.png" : "launcher_logo_subadmin_settings.png";
        /// <summary>
        /// Editing the comparison string in only one of these lines would make that image switch
        /// sets apart from all the others.
        /// </summary>
        public static readonly string IMG_GENERAL_HOME_MENU = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_home_menu.png" : "launcher_logo_subadmin_main_menu.png";
        public static readonly string IMG_GENERAL_LIST_ACC = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_list_accounts.png" : "launcher_logo_subadmin_list_account.png";
        public static readonly string IMG_HOME_OPEN = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_home_open.png" : "launcher_logo_subadmin_home_open.png";
        public static readonly string IMG_HOME_SUCCESS = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_home_success.png": "launcher_logo_subadmin_home_success.png";
        public static readonly string IMG_TUTORIAL_HOME = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_tutorial_go_home.png" : "launcher_logo_subadmin_tutorial_go_home.png";
        public static readonly string IMG_SETUP_POWER = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_setup_power.png": "launcher_logo_subadmin_setup_power";
        public static readonly string IMG_SETUP_READER = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_setup_reader.png": "launcher_logo_subadmin_setup_reader";
        public static readonly string IMG_SETUP_READER_STICKER = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_setup_reader_sticker.png": "launcher_logo_subadmin_setup_reader_sticker";
        public static readonly string IMG_SETUP_SUBMIT = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_setup_submit.png": "launcher_logo_subadmin_setup_submit";
        public static readonly string IMG_SETUP_SUCCESS = AppTheme.Instance().OtherColors.Admin_Color.ToString("X2") == "E60000FF" ? "launcher_logo_setup_success.png": "launcher_logo_subadmin_setup_success";

        /// <summary>
        /// Earth icon in plain, black, gray and green.
        /// </summary>
        public const string IMG_EARTH = "earth.png";

        public const string IMG_EARTH_BLACK = "earth_black.png";

        public const string IMG_EARTH_GRAY = "earth_gray.png";

        public const string IMG_EARTH_GREEN = "earth_green.png";

        public const string IMG_HELP = "help.png";

        public const string IMG_HOME = "home.png";

        public const string IMG_INFO_ICON = "info_menu.png";

        /// <summary>
        /// Menu, action-menu and back-navigation images. Only ACTION_MENU has a white twin here.
        /// </summary>
        public const string IMG_MENU = "menu.png";
        public const string ACTION_MENU = "action_menu.png";
        public const string IMG_BACK_NAV = "back_nav.png";
        public const string ACTION_MENU_WHITE = "action_menu_white.png";

        public const string IMG_MENU_LOGO = "menu_logo.png";

        public const string IMG_NO_MAP = "no_map.png";

        /// <summary>
        /// Pass image with green and red versions for the same picture.
        /// </summary>
        public const string IMG_PASS = "pass.png";

        public const string IMG_PASS_GREEN = "pass_green.png";

        public const string IMG_PASS_RED = "pass_red.png";

        public const string IMG_REFRESH = "refresh.png";

        public const string IMG_REFRESH_BLACK = "refresh_black.png";

        public const string IMG_VOICE = "voice.png";

        public const string IMG_CAPTCHA_REFRESH = "captcha_refresh.png";

        /// <summary>
        /// Signal images numbered 1 to 4, from low up to full. The numeric suffix follows that
        /// order.
        /// </summary>
        public const string IMG_RSSI_LOW = "RSSI1.png";

        public const string IMG_RSSI_MIDDLE = "RSSI2.png";

        public const string IMG_RSSI_HIGHT = "RSSI3.png";

        public const string IMG_RSSI_FULL = "RSSI4.png";

        public const string IMG_SETTING = "settings.png";

        public const string IMG_GOOGLE = "google.png";

        public const string IMG_PRIVACY_ICON = "privacy.png";

        public const string IMG_MORE_ICON = "more_icon.png";

        public const string IMG_LESS_ICON = "less_icon.png";

        public const string IMG_EMAIL_ICON = "email_icon.png";

        public const string IMG_PHONE_ICON = "phone_icon.png";

        public const string IMG_SAML_ICON = "saml.png";

        public const string IMG_BUTTON_LOADING = "login_loading.png";

        public const string IMG_NAV_CANCEL = "cancel_nav.png";

        /// <summary>
        /// Account, global and URL icons, each in a plain and a green version.
        /// </summary>
        public const string IMG_ACCOUNT_ICON = "img_account_icon.png";

        public const string IMG_ACCOUNT_ICON_GREEN = "img_account_icon_green.png";

        public const string IMG_GLOBAL_ICON = "img_global_icon.png";

        public const string IMG_GLOBAL_ICON_GREEN = "img_global_icon_green.png";

        public const string IMG_URL_ICON = "img_url_icon.png";

        public const string IMG_URL_ICON_GREEN = "img_url_icon_green.png";

        public const string IMG_NO_IMAGE_ICON = "img_no_image.png";

        /// <summary>
        /// Images for the five side-menu entries: about, dashboard, event log, home and setting.
        /// </summary>
        public const string MENU_ABOUT = "menu_about.png";
        public const string MENU_DASHBOARD = "menu_dashboard.png";
        public const string MENU_EVENT = "menu_event_log.png";
        public const string MENU_HOME = "menu_home.png";
        public const string MENU_SETTING = "menu_setting.png";

        public const string IMG_GOOGLE_ICON = "google_icon.png";

        public const string IMG_PERSON_FIELD = "person_field.png";

        /// <summary>
        /// Three role images matching the role cells sized by ROLE_CELL_HEIGHT.
        /// </summary>
        public const string IMG_DEDICATED_ROLE = "dedicated_role.png";

        public const string IMG_GUEST_ROLE = "guest_role.png";

        public const string IMG_GENERAL_USER_ROLE = "general_user_role.png";

        public const string IMG_LOGO_WATERMARK = "logo_watermark.png";

        public const string IMG_ACTION_CONTACT = "ic_action_contact.png";

        public const string IMG_ACTITIVY_LASTLOGIN = "activity_lastlogin";
        public const string IMG_ACTIVITY_LASTSYNC = "activity_lastsync";

        public const string IMG_STICK_BLUE_BACKGROUND = "stick_bluebg";

        public const string IMG_CREATE_PASSWORD = "create_passord_image.png";

        /// <summary>
        /// Person-name field in plain and green, followed by an unchecked and checked green box
        /// pair.
        /// </summary>
        public const string IMG_PERSON_NAME_FIELD = "person_name_field.png";

        public const string IMG_PERSON_NAME_FIELD_GREEN = "person_name_field_green.png";

        public const string IMG_UNCHECK_GREEN = "uncheck_green.png";

        public const string IMG_CHECK_GREEN = "check_green.png";

        /// <summary>
        /// Default padding is 8 on all four sides. The two text sizes are 14 for normal text and 12
        /// for small text.
        /// </summary>
        public const int DF_PADDING_BOTTOM = 8;
        public const int DF_PADDING_LEFT = 8;
        public const int DF_PADDING_RIGHT = 8;
        public const int DF_PADDING_TOP = 8;
        public const int NORMAL_SIZE = 14;
        public const int SMALL_SIZE = 12;

        /// <summary>
        /// Action icons, several in black and white pairs so the icon can contrast with a light or
        /// dark bar.
        /// </summary>
        public const string ACTION_ADD = "action_add_white.png";
        public const string ACTION_BACK = "action_back.png";
        public const string ACTION_BACK_BLACK = "action_back_black.png";
        public const string ACTION_BACK_WHITE = "action_back_white.png";
        public const string ACTION_CLOSE = "action_close.png";
        public const string ACTION_CLOSE_BLACK = "action_close_black.png";
        public const string ACTION_CLOSE_WHITE = "action_close_white.png";
        public const string ACTION_REFRESH = "action_refresh.png";

        public const string IMG_BACK = "back.png";
        public const string IMG_BACK_GRAY = "back_gray.png";
        /// <summary>
        /// Circle images in blue, green, orange and red.
        /// </summary>
        public const string IMG_CIRCLE_BLUE = "circle_blue.png";
        public const string IMG_CIRCLE_GREEN = "circle_green.png";
        public const string IMG_CIRCLE_ORANGE = "circle_orange.png";
        public const string IMG_CIRCLE_RED = "circle_red.png";
        public const string IMG_CLOSE = "close.png";
        public const string IMG_DASHBOARD = "dash_board.png";
        public const string IMG_HISTORY = "history_icon.png";

        /// <summary>
        /// Define the minimum comparison rate between card on the image and card get from the camera.
        /// </summary>
        public const float IMG_CARD_MINIMUN_COMPARION_RATE = 0.6f;

        /// <summary>
        /// Define the minimum ratio in width over height to verify image's card size. 
        /// </summary>
        public const float IMG_CARD_MINIMUN_RATIO = 0.9420001f;

        /// <summary>
        /// Define the width of Cell's level in ListView.
        /// </summary>
        public const double LV_MENU_ITEM_HEIGHT = 61;
        /// <summary>
        /// Width and row height for the same menu cells. A row of 68 leaves 7 units beyond the
        /// 61-unit item height.
        /// </summary>
        public const double LV_MENU_ITEM_WIDTH = 70;
        public const int LV_MENU_ROW_HEIGHT = 68;

        /// <summary>
        /// Current and empty circle images form a pair. A view shows one or the other for each
        /// position.
        /// </summary>
        public const string IMG_CURRENT_CIRCEL = "current_circel.png";

        public const string IMG_EMPTY_CIRCEL = "empty_circel.png";

        public const string IMG_WALLET_BACKGROUND = "wallet_background.png";

        /// <summary>
        /// One image per device type: iOS, Android, card, USB and web.
        /// </summary>
        public const string DEVICE_TYPE_IOS = "device_type_ios.png";
        public const string DEVICE_TYPE_ANDROID = "device_type_android.png";
        public const string DEVICE_TYPE_CARD = "device_type_card.png";
        public const string DEVICE_TYPE_USB = "device_type_usb.png";
        public const string DEVICE_TYPE_WEB = "device_type_web.png";

        /// <summary>
        /// Ten sensor-kind images. IMG_GATE points at the parking file.
        /// </summary>
        public const string IMG_DOOR = "sensor_door.png";
        public const string IMG_WORKSTATION = "sensor_workstation.png";
        public const string IMG_MEETING_SPACE = "sensor_meeting_space.png";
        public const string IMG_VIRTUAL_WALLETS = "sensor_virtua_wallets.png";
        public const string IMG_DOOR_STRIKE = "sensor_door_strike.png";
        public const string IMG_GATE = "sensor_parking.png";
        public const string IMG_COMPUTER = "sensor_computer.png";
        public const string IMG_DOOR_WITH_RELAY = "sensor_door_with_relay.png";
        public const string IMG_PRINTER = "sensor_printer.png";
        public const string IMG_ELEVATOR = "sensor_elevator.png";

        /// <summary>
        /// Horizontal padding on the login layout, five times DF_PADDING_LEFT (40 against 8).
        /// </summary>
        public const int PADDING_HORIZONTAL_LOGIN = 40;
        #endregion Images
        #region Texts

        /// <summary>
        /// Starts with a line break and then equals signs, so any log text using it begins on a
        /// fresh, marked line.
        /// </summary>
        public const string TEST_LOG_PREFIX = "\n=====";

        /// <summary>
        /// The address text ends with an empty query value, so a version string is meant to be
        /// appended directly.
        /// </summary>
        public const string SUPPORT_LINK = "https://www.vendor.example/help-centre?version=";

        /// <summary>
        /// Ends with a bare query mark so parameters can follow. LICENSE_LINK_DEFAULT below is a
        /// separate address with no query part.
        /// </summary>
        public const string LICENSE_LINK = "https://license.vendor.example/access?";
        public const string LICENSE_LINK_DEFAULT = "https://www.vendor.example/license";

        public const string LICENSE_OPEN_SOURCE = "https://www.vendor.example/license-opensource";

        public const string POLICY_LINK = "https://www.vendor.example/walletprivacy";

        /// <summary>
        /// Card image size is 844 high by 537 wide, so width over height is 537/844, about 0.64.
        /// </summary>
        public const int CARD_IMAGE_HEIGHT = 844;

        public const int CARD_IMAGE_WIDTH = 537;

        #endregion Texts

        /// <summary>
        /// Screen icons are 180 square in name. Tick icons are 40, as a double.
        /// </summary>
        public const int SCREEN_ICON_SIZE = 180;

        public const double TICK_ICON_SIZE = 40.0;
        public const string EXPORT_ICON = "export_icon.png";
        public const string FILTER_ICON = "filter_icon_img.png";
        /// <summary>
        /// Ten event icons whose names match the ten sensor kinds above. Here the gate kind is
        /// named parking.
        /// </summary>
        public const string EVENT_ICON_COMPUTER= "event_icon_computer.png";
        public const string EVENT_ICON_DOOR= "event_icon_door.png";
        public const string EVENT_ICON_DOOR_RELAY= "event_icon_door_relay.png";
        public const string EVENT_ICON_PARKING= "event_icon_parking.png";
        public const string EVENT_ICON_ELEVATOR= "event_icon_elevator.png";
        public const string EVENT_ICON_PRINTER= "event_icon_printer.png";
        public const string EVENT_ICON_WORKSTATION= "event_icon_workstation.png";
        public const string EVENT_ICON_DOOR_STRIKE= "event_icon_door_strike.png";
        public const string EVENT_ICON_MEETING_SPACE= "event_icon_meeting_space.png";
        public const string EVENT_ICON_VIRTUAL_WALLETS= "event_icon_virual_wallets.png";

        /// <summary>
        /// Authentication titles use 24, well above NORMAL_SIZE at 14.
        /// </summary>
        public const double AUTHENTICATE_TITLE_FONT_SIZE = 24;
        #region *** WIFI ICON ***

        /// <summary>
        /// Each Wi-Fi group lists four strengths, from weak through fair and good to excellent. The
        /// _SECURE names add a lock badge.
        /// </summary>
        public const string WIFI_ICON_WEAK_SIGNAL = "wifi_weak_signal.png";
        public const string WIFI_ICON_FAIR_SIGNAL = "wifi_fair_signal.png";
        public const string WIFI_ICON_GOOD_SIGNAL = "wifi_good_signal.png";
        public const string WIFI_ICON_EXCELLENT_SIGNAL = "wifi_excellent_signal.png";

        public const string WIFI_ICON_WEAK_SIGNAL_SECURE = "wifi_weak_signal_with_lock.png";
        public const string WIFI_ICON_FAIR_SIGNAL_SECURE = "wifi_fair_signal_with_lock.png";
        public const string WIFI_ICON_GOOD_SIGNAL_SECURE = "wifi_good_signal_with_lock.png";
        public const string WIFI_ICON_EXCELLENT_SIGNAL_SECURE = "wifi_excellent_signal_with_lock.png";

        /// <summary>
        /// Only this plain group has _NO_BAND versions, with and without lock. The 5G and MIX
        /// groups have no such constants.
        /// </summary>
        public const string WIFI_ICON_WEAK_SIGNAL_NO_BAND = "wifi_weak_signal_no_band.png";
        public const string WIFI_ICON_FAIR_SIGNAL_NO_BAND = "wifi_fair_signal_no_band.png";
        public const string WIFI_ICON_GOOD_SIGNAL_NO_BAND = "wifi_good_signal_no_band.png";
        public const string WIFI_ICON_EXCELLENT_SIGNAL_NO_BAND = "wifi_excellent_signal_no_band.png";
        public const string WIFI_ICON_WEAK_SIGNAL_SECURE_NO_BAND = "wifi_weak_signal_with_lock_no_band.png";
        public const string WIFI_ICON_FAIR_SIGNAL_SECURE_NO_BAND = "wifi_fair_signal_with_lock_no_band.png";
        public const string WIFI_ICON_GOOD_SIGNAL_SECURE_NO_BAND = "wifi_good_signal_with_lock_no_band.png";
        public const string WIFI_ICON_EXCELLENT_SIGNAL_SECURE_NO_BAND = "wifi_excellent_signal_with_lock_no_band.png";


        /// <summary>
        /// 5G band icons in the same four strengths, plain and secure.
        /// </summary>
        public const string WIFI_5G_ICON_WEAK_SIGNAL = "wifi_5g_weak_signal.png";
        public const string WIFI_5G_ICON_FAIR_SIGNAL = "wifi_5g_fair_signal.png";
        public const string WIFI_5G_ICON_GOOD_SIGNAL = "wifi_5g_good_signal.png";
        public const string WIFI_5G_ICON_EXCELLENT_SIGNAL = "wifi_5g_excellent_signal.png";

        public const string WIFI_5G_ICON_WEAK_SIGNAL_SECURE = "wifi_5g_weak_signal_with_lock.png";
        public const string WIFI_5G_ICON_FAIR_SIGNAL_SECURE = "wifi_5g_fair_signal_with_lock.png";
        public const string WIFI_5G_ICON_GOOD_SIGNAL_SECURE = "wifi_5g_good_signal_with_lock.png";
        public const string WIFI_5G_ICON_EXCELLENT_SIGNAL_SECURE = "wifi_5g_excellent_signal_with_lock.png";

        /// <summary>
        /// Mixed band icons in the same four strengths, plain and secure.
        /// </summary>
        public const string WIFI_MIX_ICON_WEAK_SIGNAL = "wifi_mix_weak_signal.png";
        public const string WIFI_MIX_ICON_FAIR_SIGNAL = "wifi_mix_fair_signal.png";
        public const string WIFI_MIX_ICON_GOOD_SIGNAL = "wifi_mix_good_signal.png";
        public const string WIFI_MIX_ICON_EXCELLENT_SIGNAL = "wifi_mix_excellent_signal.png";

        public const string WIFI_MIX_ICON_WEAK_SIGNAL_SECURE = "wifi_mix_weak_signal_with_lock.png";
        public const string WIFI_MIX_ICON_FAIR_SIGNAL_SECURE = "wifi_mix_fair_signal_with_lock.png";
        public const string WIFI_MIX_ICON_GOOD_SIGNAL_SECURE = "wifi_mix_good_signal_with_lock.png";
        public const string WIFI_MIX_ICON_EXCELLENT_SIGNAL_SECURE = "wifi_mix_excellent_signal_with_lock.png";

        #endregion ###


        #region LIDAR grid box
        //Mode setting Constant
        public const int LIDAR_GRID_MODE_NONE = 0;
        /// <summary>
        /// Plain ints rather than an enum, so modes are compared by number: NONE is 0, and the two
        /// grid modes are 4 and 8.
        /// </summary>
        public const int LIDAR_GRID_MODE_4 = 4;
        public const int LIDAR_GRID_MODE_8 = 8;
        #endregion LIDAR grid box


        #region --- Service Menu
        /// <summary>
        /// Service menu images, all using the sensor_service_ prefix except IMG_TEST_SENSOR at the
        /// end.
        /// </summary>
        public const string IMG_SERVICE_SENSOR_ICON = "sensor_service_sensor_icon.png";
        public const string IMG_SERVICE_FACTORY_RESET = "sensor_service_factory_reset.png";
        public const string IMG_SERVICE_HARDWARE_INFO = "sensor_service_hardware_info.png";
        public const string IMG_SERVICE_OSDP_INFO = "sensor_service_osdp_info.png";
        public const string IMG_SERVICE_POWER_CYCLE = "sensor_service_power_cycle.png";
        public const string IMG_SERVICE_REBOOT = "sensor_service_reboot.png";
        public const string IMG_SERVICE_LOCATE = "sensor_service_locate.png";
        public const string IMG_SERVICE_SEND_CLI_COMMAND = "sensor_service_send_cli_command.png";
        public const string IMG_SERVICE_CONFIGURE_LOCAL_CONSOLE_SERVER = "sensor_service_config_local_console_server.png";
        public const string IMG_SERVICE_ADVANCED_TESTING = "sensor_service_advanced_testing.png";
        public const string IMG_SERVICE_CONFIGURE_LED = "sensor_service_config_led.png";
        public const string IMG_SERVICE_BLUE_BACKGROUND = "sensor_service_blue_background.png";
        public const string IMG_TEST_SENSOR = "advanced_testing_run_testcases.png";

        #endregion --- Service Menu

       
        #region Animation

        /// <summary>
        /// Static readonly rather than const, because a const cannot hold an Easing object.
        /// CubicInOut starts slowly, speeds up through the middle and slows again at the end.
        /// </summary>
        public static readonly Easing ANIMATION_ICON_EASING = Easing.CubicInOut;

        // The length in milliseconds of the sign-in page's initial logo animation (its translate
        // and scale run this long).
        public const int INITIAL_ANIMATION_DURATION = 1000;

        // The preferences key under which the sign-in page keeps the identity of the last user
        // signed in.
        public const string LAST_LOGGED_IN_USER = "LAST_LOGGED_IN_USER";

        #endregion
    }
}
