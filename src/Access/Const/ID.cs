/*
 * Collects the dotted string keys that name UI controls across the app's screens, cells, popups,
 * pickers and toolbars. Both the constant names and the values are grouped by a short screen
 * prefix. The class is static and holds only public const string fields, so it keeps no state and
 * needs no call order. Each value is a compile-time constant that C# copies into every place that
 * uses it. A changed value reaches code in another assembly only after that code is rebuilt, and
 * any code that matches controls by these strings must change with it.
 */
namespace com.cyrodor.Access.Const
{
    /// <summary>
    /// This class is to store the strings that define the control IDs.
    /// </summary>
    public static class ID
    {
        /// <summary>
        /// About-screen keys start here. The license sub-keys extend ABOUT_LICENSE's value with one
        /// more segment, for example "about.license" becomes "about.license.email". A caller that
        /// matches by prefix rather than by the whole string would therefore catch all of them.
        /// </summary>
        public const string ABOUT_BUILD = "about.build";
        public const string ABOUT_LICENSE = "about.license";
        public const string ABOUT_LICENSE_CELL = "about.license.cell";
        public const string ABOUT_LICENSE_COMPANY = "about.license.company";
        public const string ABOUT_LICENSE_DATE = "about.license.date";
        public const string ABOUT_LICENSE_EMAIL = "about.license.email";
        public const string ABOUT_LICENSE_UUID = "about.license.uuid";
        public const string ABOUT_PRIVACY_POLICY = "about.privacy.policy";

        public const string ABOUT_MESSAGE = "about.message";

        public const string ABOUT_TABLE = "about.table";


        public const string ABOUT_TITLE = "about.title";

        public const string ABOUT_VERSION = "about.version";
        public const string ABOUT_SUPPORT = "about.support";

        /// <summary>
        /// Sessions and device entries of the about screen follow the same "about." prefix. Each is
        /// a single extra segment, so none of them is a prefix of another about key.
        /// </summary>
        public const string ABOUT_ACTIVE_SESSIONS = "about.active.sessions";

        public const string ABOUT_DEVICE = "about.device";

        /// <summary>
        /// Privacy settings keys. The constant names put SETTING before PRIVACY, but the values
        /// start with "privacy.setting.", so search the source by the dotted value rather than by
        /// word order in the name.
        /// </summary>
        public const string PRIVACY_TITLE = "privacy.title";
        public const string SETTING_PRIVACY_LOCATION = "privacy.setting.location";
        public const string SETTING_PRIVACY_DOOR = "privacy.setting.door";
        public const string SETTING_PRIVACY_COMPUTER = "privacy.setting.computer";
        public const string SETTING_PRIVACY_FACILITY = "privacy.setting.facility";
        public const string SETTING_PRIVACY_EMERGENCY = "privacy.setting.emergency";
        public const string SETTING_PRIVACY_BUILDING_PICKER = "privacy.setting.bilding.picker";

        /// <summary>
        /// A lone key under the "acp." prefix. No other constant in this class uses that prefix.
        /// </summary>
        public const string ACP_ACTIVATION = "acp.activation";

        /// <summary>
        /// Account-screen keys, all under "account.". Layout, list and table keys sit beside the
        /// field keys for name, company, role and credential.
        /// </summary>
        public const string ACCOUNT_BUTTON_ADD = "account.button.add";

        public const string ACCOUNT_COMPANY = "account.company";

        public const string ACCOUNT_CREDENTIAL = "account.credential";

        public const string ACCOUNT_HEADER = "account.header";

        public const string ACCOUNT_LAYOUT_INFO = "account.layout.info";

        public const string ACCOUNT_LAYOUT_MAIN = "account.layout.main";

        public const string ACCOUNT_LISTVIEW = "account.listview";

        public const string ACCOUNT_NAME = "account.name";

        public const string ACCOUNT_TABLE = "account.table";

        public const string ACCOUNT_REFRESH = "account.refresh";
        public const string ACCOUNT_ROLE = "account.role";

        /// <summary>
        /// This value extends ACCOUNT_CREDENTIAL's "account.credential" with ".list". Only a
        /// whole-string comparison tells the two apart.
        /// </summary>
        public const string ACCOUNT_CREDENTIAL_LIST = "account.credential.list";
        /// <summary>
        /// The only key under the "av." prefix.
        /// </summary>
        public const string AV_EMAIL_ENTRY = "av.email.entry";

        /// <summary>
        /// Card-screen keys under "card.". They cover the background image, the colour selector
        /// with its close and scroll parts, and the card's action buttons.
        /// </summary>
        public const string CARD_BACKGROUND_IMAGE = "card.background.image";
        public const string CARD_COLOR_SELECTION = "card.color.selection";

        /// <summary>
        /// The colour-selection close and scroll keys both extend CARD_COLOR_SELECTION's value. A
        /// prefix match on "card.color.selection" would include all three.
        /// </summary>
        public const string CARD_COLOR_SELECTION_CLOSE = "card.color.selection.close";

        public const string CARD_COLOR_SELECTION_SCROLL = "card.color.selection.scroll";

        public const string CARD_CONTENT_SCROLL = "card.content.scroll";

        public const string CARD_CREDENTIAL_NAME = "card.credential.name";

        public const string CARD_DELETE_BUTTON = "card.delete.button";

        public const string CARD_DETAIL_SCROLL = "card.detail.scroll";

        public const string CARD_DONE_BUTTON = "card.done.button";
        public const string CARD_PIN_BUTTON = "card.pin.button";

        public const string CARD_INFO_BUTTON = "card.info.button";

        public const string CARD_LOGO_BUTTON = "card.logo.button";

        public const string CARD_OPEN_BUTTON = "card.open.button";

        public const string CARD_TITLE_VIEW = "card.title.view";
        public const string CARD_WINGED = "card.winged";

        /// <summary>
        /// These two values are the upper-case constant names themselves, not the dotted lower-case
        /// form used above. They differ only by the trailing 2, so the first is a prefix of the
        /// second.
        /// </summary>
        public const string CARD_2_READER_DES = "CARD_2_READER_DES";
        public const string CARD_2_READER_DES2 = "CARD_2_READER_DES2";

        /// <summary>
        /// Change-password keys use "pass." as their value prefix, not "changepass.". Search by the
        /// value when tracing where a control is used.
        /// </summary>
        public const string CHANGEPASS_BUTTON_LAYOUT = "pass.button.layout";

        public const string CHANGEPASS_CANCEL_BUTTON = "pass.cancel.button";

        /// <summary>
        /// Each password field has two keys. The plain ENTRY value names the field, and the
        /// ENTRYCELL value appends "cell" to its last segment, for example "pass.confirmpass.entry"
        /// and "pass.confirmpass.entrycell".
        /// </summary>
        public const string CHANGEPASS_CONFIRMPASS_ENTRY = "pass.confirmpass.entry";

        public const string CHANGEPASS_CONFIRMPASS_ENTRYCELL = "pass.confirmpass.entrycell";

        public const string CHANGEPASS_DES = "pass.des";

        public const string CHANGEPASS_LAYOUT = "pass.layout";

        /// <summary>
        /// The new-password field's values are "pass.pass.entry" and "pass.pass.entrycell". The
        /// word "new" from the constant name does not appear in them.
        /// </summary>
        public const string CHANGEPASS_NEWPASS_ENTRY = "pass.pass.entry";

        public const string CHANGEPASS_NEWPASS_ENTRYCELL = "pass.pass.entrycell";

        public const string CHANGEPASS_OLDPASS_ENTRY = "pass.oldpass.entry";

        public const string CHANGEPASS_OLDPASS_ENTRYCELL = "pass.oldpass.entrycell";

        public const string CHANGEPASS_SUBMIT_BUTTON = "pass.submit.button";

        public const string CHANGEPASS_TABLEVIEW = "pass.tableview";
        public const string CHANGEPASS_BACK_BUTTON = "pass.back.button";

        /// <summary>
        /// Keys under the "cp." prefix. They cover the no-internet and refresh controls and a
        /// privacy view with title, description, accept and close keys. CP_LIST further down shares
        /// this prefix.
        /// </summary>
        public const string CP_NO_INTERNET = "cp.no.internet";
        public const string CP_REFRESH = "cp.refresh";

        public const string CP_PRIVACY_CLOSE = "cp.privacy.close";

        public const string CP_PRIVACY_DESCRIPTION = "cp.privacy.description";

        public const string CP_PRIVACY_TITLE = "cp.privacy.title";

        public const string CP_PRIVACY_ACCEPT = "cp.privacy.accept";

        public const string CP_PRIVACY_VIEW = "cp.privacy.view";

        /// <summary>
        /// The CV_ constants carry "cc." values and so share one namespace with the CC_ constants
        /// below. Each _VALUE key appends ".value" to its label key. For example, CV_DOMAIN is
        /// "cc.domain" and CV_DOMAIN_VALUE is "cc.domain.value".
        /// </summary>
        public const string CV_DOMAIN = "cc.domain";

        public const string CV_DOMAIN_VALUE = "cc.domain.value";

        public const string CV_START_DATE = "cc.start.date";

        public const string CV_START_DATE_VALUE = "cc.start.date.value";
        public const string CV_EXPIRY = "cc.expiry";

        public const string CV_EXPIRY_VALUE = "cc.expiry.value";

        public const string CV_ID = "cc.id";

        public const string CV_ID_VALUE = "cc.id.value";

        /// <summary>
        /// The four image keys add an "img" segment after "cc.". None of them equals any CV_ or CC_
        /// text key checked here.
        /// </summary>
        public const string CV_IMG_DOMAIN = "cc.img.domain";

        public const string CV_IMG_INFO = "cc.img.info";

        public const string CV_IMG_READERTYPE = "cc.img.readertype";

        public const string CV_IMG_SIGNAL = "cc.img.signal";

        public const string CV_LAST_USE = "cc.last.use";

        public const string CV_LAST_USE_VALUE = "cc.last.use.value";

        /// <summary>
        /// Uses the same "cp." prefix as the privacy keys earlier, though it is declared apart from
        /// them.
        /// </summary>
        public const string CP_LIST = "cp.list";

        public const string COMPANY_LOGO = "company.logo";

        /// <summary>
        /// The constant says LABEL, but its value ends in "name", not "label".
        /// </summary>
        public const string COMPANY_LABEL = "company.name";

        public const string COMPANY_BUTTON_SUBMIT = "company.button.submit";
        /// <summary>
        /// A phone-number submit key placed next to the company submit key. It has its own
        /// "phone.number." prefix.
        /// </summary>
        public const string PHONE_NUMBER_BUTTON_SUBMIT = "phone.number.button.submit";

        /// <summary>
        /// Keys under "cc." for logo, logo URL, name and address. CC_LOGO_URL extends CC_LOGO's
        /// value with ".url", so the two differ only in that last segment.
        /// </summary>
        public const string CC_LOGO = "cc.logo";

        public const string CC_LOGO_URL = "cc.logo.url";

        public const string CC_NAME = "cc.name";

        public const string CC_ADDRESS = "cc.address";

        /// <summary>
        /// Status keys under "cc.". Each names one condition by its full value, such as
        /// "cc.max.device" or "cc.two.fa.required". None of these values is a prefix of another.
        /// </summary>
        public const string CC_PENDING_ACCEPT = "cc.pending.accept";
        public const string CC_AUTH_REQUIRED = "cc.auth.required";
        public const string CC_ROLE_REQUIRED = "cc.role.required";
        public const string CC_MAX_DEVICE = "cc.max.device";
        public const string CC_ALREADY_LOGGED_IN = "cc.already.logged.in";
        public const string CC_TWO_FA_REQUIRED = "cc.two.fa.required";

        /// <summary>
        /// Keys under "db.". They include two numbered line keys, "db.line1" and "db.line2", plus
        /// list, load, header and service entries.
        /// </summary>
        public const string DB_CHANGE_PARAMS = "db.change.params";

        public const string DB_GRID_MENU = "db.grid.menu";

        public const string DB_HEADER = "db.header";

        public const string DB_LINE1 = "db.line1";

        public const string DB_LINE2 = "db.line2";

        public const string DB_LIST_READERS = "db.list.readers";
        /// <summary>
        /// The second list key. It extends "db.list." the same way DB_LIST_READERS does.
        /// </summary>
        public const string DB_LIST_CYRODOR_ACCESS = "db.list.cyrodor.access";

        public const string DB_LOAD_BUILDINGSYSTEM = "db.load.buildingsystem";

        public const string DB_STACK_HEADER = "db.stack.header";
        public const string DB_SERVICE = "db.service";
        public const string DB_UPDATE_FRIMWARE = "db.update.firmware";

        /// <summary>
        /// Keys under "fw." for description, name and refresh.
        /// </summary>
        public const string FW_DESCRIPTION = "fw.description";
        public const string FW_NAME = "fw.name";

        public const string FW_REFRESH = "fw.refresh";
        /// <summary>
        /// The only key under the "hcc." prefix.
        /// </summary>
        public const string HCC_TITLE = "hcc.title";

        /// <summary>
        /// HOME_IMG_SHOW_BUILDINGACCESS keeps a capital A inside its value,
        /// "home.img.show.buildingAccess". An ordinal comparison such as == treats a lower-case
        /// spelling as a different string. HOME_MAP_INFO's value adds an "img" segment that its
        /// name lacks.
        /// </summary>
        public const string HOME_IMAGE_REFRESH = "home.image.refresh";
        public const string HOME_IMG_SHOW_BUILDINGACCESS = "home.img.show.buildingAccess";
        public const string HOME_MAP_INFO = "home.img.map.info";

        /// <summary>
        /// Installer-page help and refresh keys under "installer.page.".
        /// </summary>
        public const string INSTALLER_PAGE_HELP = "installer.page.help";
        public const string INSTALLER_PAGE_REFRESH = "installer.page.refresh";
        /// <summary>
        /// Login-screen keys, the largest group in this class. Nearly all of them sit under
        /// "login.", with one more segment per control, such as entry, button, layout, label or
        /// image.
        /// </summary>
        public const string LOGIN_CERT = "login.cert";
        public const string LOGIN_ACTIVE_ACCOUNT = "login.active.account";

        public const string LOGIN_CREATE_ACCOUNT = "login.create.account";
        public const string LOGIN_NEXT = "login.next";
        public const string LOGIN_EMAIL_ENTRY = "login.email.entry";
        public const string LOGIN_PHONE_ENTRY = "login.email.entry";
        public const string LOGIN_EMAIL_STACKLAYOUT = "login.email.stacklayout";

        public const string LOGIN_FORGET_LABEL = "login.forget.label";

        public const string LOGIN_GOOGLE_BUTTON = "login.google.button";

        public const string LOGIN_GRID = "login.grid";

        public const string LOGIN_LAYOUT = "login.layout";

        /// <summary>
        /// Reset-password keys sit beside the sign-in keys under the same "login." prefix. They are
        /// told apart by their final segments, such as "new.pass" and "reset.pass.description".
        /// </summary>
        public const string LOGIN_NEW_PASS = "login.new.pass";

        public const string LOGIN_PASS_ENTRY = "login.pass.entry";

        public const string LOGIN_RESET_PASS_DESCRIPTION = "login.reset.pass.description";

        public const string LOGIN_SALUTATION = "login.salutation";

        public const string LOGIN_SERVER_URL_ENTRY = "login.server.url.entry";

        public const string LOGIN_SUBMIT_BUTTON = "login.submit.button";

        /// <summary>
        /// Alternate sign-in buttons. Each has its own segment under "login.", so
        /// "login.saml.button" and "login.google.button" never collide.
        /// </summary>
        public const string LOGIN_SAML_BUTTON = "login.saml.button";

        public const string LOGIN_TITLE_IMAGE = "login.title.image";

        public const string LOGIN_TITLE_STACKLAYOUT = "login.title.stacklayout";

        public const string LOGIN_STEP_LABEL = "login.step.label";

        public const string LOGIN_LABEL = "login.label";
        /// <summary>
        /// Activation keys. The title, code and subtitle keys share "login.activation.", so a
        /// prefix match on that string selects all three.
        /// </summary>
        public const string LOGIN_ACTIVATION_TITLE = "login.activation.title";
        public const string LOGIN_ACTIVATION_CODE = "login.activation.code";
        public const string LOGIN_ACTIVATION_SUBTITLE = "login.activation.subtitle";
        public const string LOGIN_WALLET_LABEL = "login.wallet.label";

        /// <summary>
        /// Buttons that switch between sign-in methods and steps. Each has its own distinct value.
        /// </summary>
        public const string LOGIN_EMAIL_BUTTON = "login.email.button";
        public const string LOGIN_PHONE_BUTTON = "login.phone.button";
        public const string LOGIN_OTHER_OPTIONS_BUTTON = "login.other.options.button";
        public const string LOGIN_FORGOT_PASSWORD_BUTTON = "login.forgot.password.button";
        public const string LOGIN_BACK_BUTTON = "login.back.button";
        /// <summary>
        /// The license-agreement and privacy description key, also under the "login." prefix.
        /// </summary>
        public const string LOGIN_LICENSE_AGREEMENT_PRIVACY_DESC = "login.license.agreement.privacy.desc";

        public const string LINK_BREAK_TEXT = "line.break.text";


        /// <summary>
        /// A single key under "register.". The other register keys appear further down.
        /// </summary>
        public const string REGISTER_FINISHED_LABEL = "register.finished.label";

        /// <summary>
        /// Logo page keys. The stack and image keys differ only in their last segment.
        /// </summary>
        public const string LOGO_PAGE_STACK = "logo.page.stack";

        public const string LOGO_PAGE_IMAGE = "logo.page.image";

        /// <summary>
        /// The LDP_ constants use the same "lp." value prefix as the LP_ constants after them. As a
        /// result "lp.detail" and "lp.title" share one namespace with "lp.clear", "lp.search" and
        /// the other log-page keys.
        /// </summary>
        public const string LDP_DETAIL = "lp.detail"; 
        public const string LDP_TITLE = "lp.title";

        public const string LP_CLEAR = "lp.clear";

        /// <summary>
        /// The date-range keys "lp.from.date" and "lp.to.date" differ only in their middle segment.
        /// </summary>
        public const string LP_FROM_DATE = "lp.from.date";

        public const string LP_LOG_LEVEL = "lp.log.level";

        public const string LP_LOG_LIST = "lp.log.list";

        public const string LP_SEARCH = "lp.search";

        public const string LP_TO_DATE = "lp.to.date";

        /// <summary>
        /// MC_ICON's value ends in "logo", not "icon". MC_NAME follows the name directly.
        /// </summary>
        public const string MC_ICON = "mc.logo";

        public const string MC_NAME = "mc.name";

        public const string MENU_LABEL = "menu.label";

        public const string MENU_LOGO = "menu.logo";
        /// <summary>
        /// No-data keys for email, phone and title. Each is one segment after "no.data.".
        /// </summary>
        public const string NO_DATA_EMAIL = "no.data.email";
        public const string NO_DATA_PHONE = "no.data.phone";
        public const string NO_DATA_TITLE = "no.data.title";

        /// <summary>
        /// This passcode key's value, "background.app", lacks the "passcode.page." prefix that the
        /// other passcode keys carry. A prefix search on "passcode.page." will not find it.
        /// </summary>
        public const string PASSCODE_PAGE_BACKGROUND = "background.app";

        public const string PASSCODE_PAGE_ICON = "passcode.page.icon";

        public const string PASSCODE_PAGE_INSTRUCTION = "passcode.page.instruction";

        public const string PASSCODE_PAGE_LENGTH_LABEL = "passcode.page.length.label";

        public const string PASSCODE_PAGE_CANCEL_LABEL = "passcode.page.cancel.label";

        public const string PASSCODE_PAGE_TEXT = "passcode.page.text";

        /// <summary>
        /// PIN entry and confirmation keys, followed by the PIN setup list, header title and close
        /// keys under "pin.setup.".
        /// </summary>
        public const string PIN_CONFIRM = "pin.confirm";

        public const string PIN_ENTER = "pin.enter";

        public const string PIN_TABLEVIEW = "pin.tableview";
        public const string PIN_SETUP_READER_LIST = "pin.setup.reader.list";
        public const string PIN_SETUP_HEADER_TITLE = "pin.setup.header.title";
        public const string PIN_SETUP_CLOSE = "pin.setup.close";

        /// <summary>
        /// Building-system keys. BUILDINGSYSTEM_LAST_CHANGE_LABEL's value is
        /// "buildingsystem.date.label", so it ends in "date.label" rather than a last-change form.
        /// </summary>
        public const string BUILDINGSYSTEM_CELL_LAYOUT = "buildingsystem.cell.layout";

        public const string BUILDINGSYSTEM_MAIN_LAYOUT = "buildingsystem.main.layout";
        public const string BUILDINGSYSTEM_NAME_LABEL = "buildingsystem.name.label";
        public const string BUILDINGSYSTEM_LAST_CHANGE_LABEL = "buildingsystem.date.label";
        public const string BUILDINGSYSTEM_LIST = "buildingsystem.list";

        /// <summary>
        /// Keys under "sc.". The SC_CYRODOR_ACCESS_* group each add one field segment after
        /// "sc.cyrodor.access.", such as rssi, txpower or distance.
        /// </summary>
        public const string SC_IMAGE_RSSI = "sc.image.rssi";

        public const string SC_LAST_CHANGE = "sc.last.change";

        public const string SC_CYRODOR_ACCESS_DESCRIPTION = "sc.cyrodor.access.description";
        public const string SC_CYRODOR_ACCESS_DISTANCE = "sc.cyrodor.access.distance";
        public const string SC_CYRODOR_ACCESS_NAME = "sc.cyrodor.access.name";
        public const string SC_CYRODOR_ACCESS_RSSI = "sc.cyrodor.access.rssi";
        public const string SC_CYRODOR_ACCESS_TXPOWER = "sc.cyrodor.access.txpower";
        public const string SC_CYRODOR_ACCESS_VERSION = "sc.cyrodor.access.version";
        public const string SC_CYRODOR_ACCESS_LASTCHANGE = "sc.cyrodor.access.lastchange";

        /// <summary>
        /// Reader company and map keys. The map keys share "reader.map." and differ only in their
        /// final segment.
        /// </summary>
        public const string READER_COMPANY_REFRESH = "reader.company.refresh";
        public const string READER_MAP_HELP = "reader.map.help";

        public const string READER_MAP_SUBMIT = "reader.map.submit";

        public const string READER_MAP_PICKER = "reader.map.picker";
        public const string READER_MAP_REFRESH = "reader.map.refresh";
        public const string READER_MAP_TABLE_VIEW = "reader.map.table.view";
        /// <summary>
        /// The back-button key's value is "reader.service.button" and does not contain "back".
        /// </summary>
        public const string READER_SERVICE_BACK_BUTTON = "reader.service.button";

        /// <summary>
        /// The connect-state and power-state values both contain a ".reset." segment that their
        /// constant names omit. Each _CELL variant appends ".cell" to its base value.
        /// </summary>
        public const string READER_SERVICE_CONNECT_STATE = "reader.service.reset.connect.state";
        public const string READER_SERVICE_CONNECT_STATE_CELL = "reader.service.reset.connect.state.cell";

        public const string READER_SERVICE_ENABLE_LED_CELL = "reader.service.enable.led.cell";

        public const string READER_SERVICE_PICKER = "reader.service.picker";

        public const string READER_SERVICE_POWER_STATE = "reader.service.reset.power.state";
        public const string READER_SERVICE_POWER_STATE_CELL = "reader.service.reset.power.state.cell";

        /// <summary>
        /// Reader service action cells. Each value ends in ".cell" after the action it names, such
        /// as "reset.rfid" or "restore.factory".
        /// </summary>
        public const string READER_SERVICE_RESET_RFID_CELL = "reader.service.reset.rfid.cell";

        public const string READER_SERVICE_RESET_PELRIRIO_CELL = "reader.service.reset.pelririo.cell";

        public const string READER_SERVICE_RESTORE_FACTORY_CELL = "reader.service.restore.factory.cell";

        public const string READER_SERVICE_UPDATE = "reader.service.update";
        public const string READER_SERVICE_TABLE_VIEW = "reader.service.table.view";
        /// <summary>
        /// The activation distance cell and picker values end in "distance_cell" and
        /// "distance_picker", with an underscore. The switch key just after them uses a dot,
        /// "distance.switch", so the three cannot be matched by one separator pattern.
        /// </summary>
        public const string READER_ACTIVATION_DISTANCE_CELL = "reader.activation.distance_cell";

        public const string READER_ACTIVATION_DISTANCE_PICKER = "reader.activation.distance_picker";
        public const string READER_ACTIVATION_DISTANCE_SWITCH = "reader.activation.distance.switch";

        /// <summary>
        /// Activation-method keys share "reader.activation.method." and differ only in their last
        /// segment, such as cell, layout, picker or system.label.
        /// </summary>
        public const string READER_ACTIVATION_METHOD_CELL = "reader.activation.method.cell";

        public const string READER_ACTIVATION_LAYOUT = "reader.activation.layout";
        public const string READER_ACTIVATION_METHOD_LAYOUT = "reader.activation.method.layout";

        public const string READER_ACTIVATION_METHOD_PICKER = "reader.activation.method.picker";

        public const string READER_ACTIVATION_METHOD_SYSTEM_LABEL = "reader.activation.method.system.label";

        /// <summary>
        /// Reader configuration field keys start here, each under "reader.".
        /// READER_AUTO_DISCONNECT's value sits under "reader.admin.", like the admin PIN key.
        /// </summary>
        public const string READER_ADMIN_PIN = "reader.admin.pin";

        public const string READER_AUTO_DISCONNECT = "reader.admin.auto.disconnect";

        public const string READER_BACK_BUTTON = "reader.back.button";

        public const string READER_BLE_MAC_ADDRESS = "reader.ble.mac.address";

        public const string READER_BLE_VERSION = "reader.ble.version";

        public const string READER_CALCULATE = "reader.calculate";
        /// <summary>
        /// The value is "confirm.message" with no "reader." prefix. It is distinct from
        /// CONFIRM_POPUP_MESSAGE's "confirm.popup.message".
        /// </summary>
        public const string READER_CONFIRM_OPEN = "confirm.message";

        public const string READER_CONTACT_CELL = "reader.contact.cell";
        /// <summary>
        /// The AF contact keys sit beside the plain contact keys. The AF picker's value keeps "AF"
        /// in upper case ("reader.contact.AF.picker"), while the AF cell's value uses lower case
        /// ("reader.contact.cell.af").
        /// </summary>
        public const string READER_CONTACT_CELL_AF = "reader.contact.cell.af";

        public const string READER_CONTACT_PICKER = "reader.contact.picker";
        public const string READER_CONTACT_AF_PICKER = "reader.contact.AF.picker";

        public const string READER_DESCRIPTION = "reader.description";

        public const string READER_DOMAIN = "reader.domain";

        public const string READER_DOOR_NAME = "reader.door.name";

        public const string READER_HARDWARE_VERSION = "reader.hardware.version";

        public const string READER_HEADER = "reader.header";

        public const string READER_HUMAN_DESC = "reader.human.desc";

        public const string READER_LEASHING_ENABLE = "reader.leashing.enable";

        public const string READER_LED_STATE = "reader.led.state";

        /// <summary>
        /// The hardware identity and version keys follow one pattern: a module segment such as lte,
        /// ble, rfid or wifi, then the field.
        /// </summary>
        public const string READER_LTE_IMEI = "reader.lte.imei";

        public const string READER_LTE_VERSION = "reader.lte.version";

        public const string READER_NAME = "reader.name";

        /// <summary>
        /// The altitude refresh key extends READER_ALTITUDE's value with ".refresh".
        /// </summary>
        public const string READER_ALTITUDE = "reader.altitude";
        public const string READER_ALTITUDE_REFRESH = "reader.altitude.refresh";


        /// <summary>
        /// Reader picker keys. Each specific picker appends one segment to "reader.picker", so
        /// READER_PICKER's value is a prefix of all of them.
        /// </summary>
        public const string READER_PICKER = "reader.picker";
        public const string READER_PICKER_CARDSYSTEM = "reader.picker.cardsystem";

        public const string READER_PICKER_TYPE = "reader.picker.type";
        public const string READER_PICKER_BUILDINGSYSTEM = "reader.picker.buildingsystem";
        public const string READER_PICKER_USER = "reader.picker.user";
        public const string READER_PIN = "reader.pin";
        public const string READER_REQUESTACCESS_DOMAIN = "reader.requestaccess.domain";
        /// <summary>
        /// RFID keys. READER_RFID's value "reader.rfid" is a prefix of the format, type and version
        /// keys.
        /// </summary>
        public const string READER_RFID = "reader.rfid";
        public const string READER_RFID_FORMAT = "reader.rfid.format";
        public const string READER_RFID_TYPE = "reader.rfid.type";

        public const string READER_RFID_VERSION = "reader.rfid.version";

        public const string READER_POWER_SOURCE = "reader.power.source";

        public const string READER_SABR = "reader.sabr";

        public const string READER_SERIAL = "reader.serial";

        /// <summary>
        /// Reader feature keys for self-enroll, push-to-open and antenna selection, each with its
        /// own segment under "reader.".
        /// </summary>
        public const string READER_SELF_ENROLL = "reader.self.enroll";
        public const string READER_PUSH_TO_OPEN = "reader.push.to.open";
        public const string READER_INTERNAL_EXTERNAL_ANTENNA = "reader.internal.external.antenna";
        public const string READER_SUBMIT = "reader.submit";

        public const string READER_TAP_IN_OUT_DISTANCE = "reader.tap.in.out.distance";

        /// <summary>
        /// Further service cells. Their values share "reader.service." and end in ".cell", like the
        /// reset cells above.
        /// </summary>
        public const string READER_SERVICE_HARDWARE_INFOMATION_CELL = "reader.service.hardware.infomation.cell";

        public const string READER_SERVICE_OSDP_INFORMATION_CELL = "reader.service.osdp.infomation.cell";

        public const string READER_SERVICE_RESTART_HID_READER_CELL = "reader.service.restart.hid.reader.cell";

        public const string READER_SERVICE_SEND_CUSTOM_OSDP_CELL = "reader.service.send.custom.osdp.cell";

        public const string READER_SERVICE_CLEAR_SENSORS_CELL = "reader.service.clear.sensors.cell";

        public const string READER_TXPOWER = "reader.txpower";
        public const string READER_TABLEVIEW = "reader.tableview";

        public const string READER_WIEGAND_TYPE = "reader.wiegand.type";

        public const string READER_WIFI_MACADDRESS = "reader.wifi.macaddress";

        public const string READER_WIFI_VERSION = "reader.wifi.version";
        public const string READER_FIRMWARE_BACK_BUTTON = "reader.firmware.back.button";

        /// <summary>
        /// Extender and Wi-Fi list keys. Each refresh key shares its value's front part with the
        /// list or reader key it sits beside.
        /// </summary>
        public const string READER_EXTENDER_READER = "reader.extender.reader";
        public const string READER_WIFI_SSID_LIST = "reader.wifi.ssid.list";
        public const string READER_EXTENDER_REFRESH = "reader.extender.refresh";
        public const string READER_WIFI_SSID_REFRESH = "reader.wifi.ssid.refresh";
        public const string EXTENDER_READER_LAYOUT = "extender.reader.layout";
        /// <summary>
        /// Keypad, PIN storage, Mifare sector and Wi-Fi setup keys, all single entries under
        /// "reader.".
        /// </summary>
        public const string READER_KEYPAD_FORMAT = "reader.keypad.format";
        public const string READER_PIN_MAX_DAYS_STORE = "reader.pin.max.days.store";
        public const string READER_PIN_STORE_OPTIONS = "reader.pin.store.options";
        public const string READER_MIRFARE_SECTORS = "reader.mifare.sectors";
        public const string READER_SELF_UPDATE = "reader.self.update";
        public const string READER_WIFI_SETUP_ENABLE = "reader.wifi.setup.enable";
        public const string READER_WIFI_NAME = "reader.wifi.name";
        public const string READER_WIFI_PASSWORD = "reader.wifi.password";
        public const string READER_WIFI_SETUP_ANTENNA = "reader.wifi.setup.antenna";

        /// <summary>
        /// Jitter filter and sample picker keys. They differ only in the segment before ".picker".
        /// </summary>
        public const string READER_JITTER_FILTER_PICKER = "reader.jitter.filter.picker";
        public const string READER_JITTER_SAMPLE_PICKER = "reader.jitter.sample.picker";

        public const string READER_WIFI_TYPE = "reader.wifi.type";

        /// <summary>
        /// Certificate keys for the reader. The three client P12 keys share "reader.client.p12."
        /// and differ only in their last segment: file, password or alias.
        /// </summary>
        public const string READER_ROOT_CERT_FILE = "reader.root.cert.file";
        public const string READER_CLIENT_P12_FILE = "reader.client.p12.file";
        public const string READER_CLIENT_P12_PASSWORD = "reader.client.p12.password";
        public const string READER_CLIENT_P12_ALIAS = "reader.client.p12.alias";
		public const string READER_HID_R_MODULE_OUTPUT = "reader.hid.r.module.output";

        /// <summary>
        /// The sensor picker's value starts with "reader.apple." rather than "sensor.". Like the
        /// activation distance keys, it ends in "distance_picker" with an underscore.
        /// </summary>
        public const string SENSOR_TYPE = "sensor.type";
        public const string SENSOR_APPLE_DEVICE_ACTIVATION_DISTANCE_PICKER = "reader.apple.device.distance_picker";

        /// <summary>
        /// Keys under the "rp." prefix.
        /// </summary>
        public const string RP_CONFIRM_PASS = "rp.confirm.pass";
        public const string RP_RIGISTER = "rp.regiter";
        /// <summary>
        /// SETTING_ACCOUNT_AVATAR_IMAGE and SETTING_ACCOUNT_CELL have values under
        /// "setting.buildingsystem.", not "setting.account.". Search by value to find their uses.
        /// </summary>
        public const string SETTING_ACCOUNT_AVATAR_IMAGE = "setting.buildingsystem.image";

        public const string SETTING_ACCOUNT_ROTATE_LEFT_IMAGE = "setting.rotate.left.image";

        public const string SETTING_ACCOUNT_CELL = "setting.buildingsystem.cell";

        public const string SETTING_ACCOUNT_COMPANY = "setting.account.company";
        /// <summary>
        /// Each _TITLE key appends ".title" to the value of the key it labels. For example,
        /// "setting.account.company" becomes "setting.account.company.title".
        /// </summary>
        public const string SETTING_ACCOUNT_COMPANY_TITLE = "setting.account.company.title";

        public const string SETTING_ACCOUNT_NAME = "setting.account.name";

        public const string SETTING_ACCOUNT_LOGOUT = "setting.account.logout";

        public const string SETTING_ACCOUNT_ROLE = "setting.account.role";

        public const string SETTING_ACCOUNT_LOGIN_TIME = "setting.account.login.time";
        public const string SETTING_ACCOUNT_LOGIN_TIME_TITLE = "setting.account.login.time.title";

        public const string SETTING_ACCOUNT_LAST_SYNC = "setting.account.last.sync";
        public const string SETTING_ACCOUNT_LAST_SYNC_TITLE = "setting.account.last.sync.title";

        /// <summary>
        /// Background feedback keys. The access-feedback, buzzer, silent and vibrate entries each
        /// add one segment after "setting.background.".
        /// </summary>
        public const string SETTING_BACKGROUND_ACCESS_FEEDBACK = "setting.background.access.feedback";
        public const string SETTING_BACKGROUND_BUZZER = "setting.background.buzzer";

        public const string SETTING_BACKGROUND_SILENT = "setting.background.silent";

        public const string SETTING_BACKGROUND_VIBRATES = "setting.background.vibrates";

        /// <summary>
        /// BLE settings keys for connection timeout, failed attempts and leashing maximum
        /// connections. Each has a distinct segment under "setting.ble.".
        /// </summary>
        public const string SETTING_BLE_CONNECTION_TIMEOUT = "setting.ble.connection.timeout";

        public const string SETTING_BLE_FAILED_ATTEMPTS = "setting.ble.failed.attemps";

        public const string SETTING_BLE_LEASHING_MAX_CONNECTIONS = "setting.ble.leashing.max.connections";

        public const string SETTING_DEV_LOG_LEVELS = "setting.dev.log.level";

        public const string SETTING_CHANGE_PASS = "setting.change.pass";
        public const string SETTING_CHANGE_PASSCODE = "setting.change.passcode";

        public const string SETTING_LOG_SHARING = "setting.log.sharing";

        /// <summary>
        /// SETTING_ANALYZE_LOG_SHARING's value extends SETTING_ANALYZE_LOG's value with ".sharing".
        /// </summary>
        public const string SETTING_ANALYZE_LOG = "setting.analyze.log";
        public const string SETTING_ANALYZE_LOG_SHARING = "setting.analyze.log.sharing";

        public const string SETTING_EXPIRY_BLE = "setting.expiry.ble";

        public const string SETTING_LEASHING = "setting.leashing";

        public const string SETTING_LEASHING_POWER = "setting.leashing.power";

        public const string SETTING_MULTI_REGION_ENABLE = "setting.multi.region.enable";

        public const string SETTING_OPEN_AUTO_ENABLE = "setting.open.auto.enable";

        /// <summary>
        /// This value is the bare word "orientation", with no "setting." prefix. A prefix search on
        /// "setting." will not find it.
        /// </summary>
        public const string SETTING_ORIENTATION = "orientation";

        public const string SETTING_PASSCODE_ENABLE = "setting.passcode.enable";

        public const string SETTING_POLLING = "setting.polling";

        public const string SETTING_POWER_SAVE = "setting.power.save";

        public const string SETTING_PICKER_TIMEOUT = "setting.picker.timeout";

        public const string SETTING_REOPEN_DOOR = "setting.reopen.door";

        /// <summary>
        /// Role cell keys. The check, help and label keys each append one segment to
        /// "setting.role.cell".
        /// </summary>
        public const string SETTING_ROLE_CELL = "setting.role.cell";

        public const string SETTING_ROLE_CELL_CHECK = "setting.role.cell.check";

        public const string SETTING_ROLE_CELL_HELP = "setting.role.cell.help";

        public const string SETTING_ROLE_CELL_LABEL = "setting.role.cell.label";

        public const string SETTING_SECURE_MODE = "setting.secure.mode";

        public const string SETTING_SHAKE_BACKGROUND = "setting.shake.background";

        /// <summary>
        /// Slider keys: "setting.slider.cell" and "setting.slider.polling" differ only in their
        /// last segment.
        /// </summary>
        public const string SETTING_SLIDER_CELL = "setting.slider.cell";

        public const string SETTING_SLIDER_POLLING = "setting.slider.polling";

        /// <summary>
        /// Demo and production switch keys, together with the long sensitivity key used for
        /// credential auto-activation.
        /// </summary>
        public const string SETTING_SWITCH_DEMO = "setting.switch.demo";
        public const string SETTING_SWITCH_PRODUCTION = "setting.switch.production";
        public const string SETTING_SENSITIVE_LEVEL_TO_AUTO_ACTIVATE_CREDENTIAL = "setting.sensitive.level.to.auto.activate.credential";

        public const string SETTING_TAP_IN = "setting.tap.in";

        public const string SETTING_TAP_OUT = "setting.tap.out";

        public const string SETTING_TOUCHID_ENABLE = "setting.touchid.enable";

        public const string SETTING_TUTORIAL_GENERAL = "setting.tutorial.general";

        public const string SETTING_TUTORIAL_INSTALLER = "setting.tutorial.installer";

        public const string SETTING_WALLET = "setting.wallet";

        /// <summary>
        /// These cell keys have values under "setting.login.time." and "setting.last.sync.", which
        /// differ from the "setting.account." values of the login-time and last-sync keys above.
        /// </summary>
        public const string SETTING_LOGIN_TIME_CELL = "setting.login.time.cell";
        public const string SETTING_LAST_SYNC_TIME_CELL = "setting.last.sync.time.cell";
        /// <summary>
        /// The crash keys: "setting.crash.app" is a prefix of "setting.crash.app.in.background", so
        /// only a whole-string match separates them.
        /// </summary>
        public const string SETTING_CRASH_APP = "setting.crash.app";
        public const string SETTING_CRASH_APP_IN_BACKGROUND = "setting.crash.app.in.background";
        public const string SETTING_LOCAL_PUSH_NOTIFICATION = "setting.local.push.notification";

        /// <summary>
        /// Template keys. The header and stack-header values differ by the "stack" segment.
        /// </summary>
        public const string TEMPLATE_HEADER = "template.header";

        public const string TEMPLATE_LISTVIEW = "template.listview";

        public const string TEMPLATE_STACK_HEADER = "template.stack.header";


        /// <summary>
        /// Toolbar item keys for earth, help and refresh, under "toolbaritem.".
        /// </summary>
        public const string TOOLBARITEM_EARTH = "toolbaritem.earth";

        public const string TOOLBARITEM_HELP = "toolbaritem.help";

        public const string TOOLBARITEM_REFRESH = "toolbaritem.refresh";

        /// <summary>
        /// This value uses an underscore, "tutorial_bg", while the other tutorial keys use dots.
        /// </summary>
        public const string TUTORIAL_BG = "tutorial_bg";

        public const string TUTORIAL_DONE_BTN = "tutorial.done.btn";

        public const string TUTORIAL_HEADER = "tutorial.header";

        public const string TUTORIAL_INDICATOR = "tutorial.indicator";

        public const string TUTORIAL_IMG = "tutorial.img";

        /// <summary>
        /// Keys under "um.". The two "um.tv." keys mirror UM_CHOOSE and UM_SUBMIT with an extra
        /// "tv" segment.
        /// </summary>
        public const string UM_CHOOSE = "um.choose";

        public const string UM_IMAGE = "um.image";

        public const string UM_NAME = "um.name";

        public const string UM_SUBMIT = "um.submit";

        public const string UM_TV_CHOOSE = "um.tv.choose";

        public const string UM_TV_SUBMIT = "um.tv.submit";
        /// <summary>
        /// Version error keys for title and message.
        /// </summary>
        public const string VERSION_ERROR_TITLE = "version.error.title";
        public const string VERSION_ERROR_MESSAGE = "version.error.message";
        /// <summary>
        /// Like CARD_2_READER_DES, these values are the upper-case constant names.
        /// UPLOAD_CARD_IMAGE's value is a prefix of the others, so only exact comparison separates
        /// them.
        /// </summary>
        public const string UPLOAD_CARD_IMAGE = "UPLOAD_CARD_IMAGE";
        public const string UPLOAD_CARD_IMAGE_DESC = "UPLOAD_CARD_IMAGE_DESC";
        public const string UPLOAD_CARD_IMAGE_SAVE = "UPLOAD_CARD_IMAGE_SAVE";
        public const string UPLOAD_CARD_IMAGE_ROTATE_LEFT = "UPLOAD_CARD_IMAGE_ROTATE_LEFT";
        public const string UPLOAD_CARD_IMAGE_ROTATE_RIGHT = "UPLOAD_CARD_IMAGE_ROTATE_RIGHT";
        public const string UPLOAD_CARD_IMAGE_ROTATE_DONE = "UPLOAD_CARD_IMAGE_ROTATE_DONE";

        /// <summary>
        /// Registration form keys, one per field under "register.". The finished label key declared
        /// earlier shares this prefix.
        /// </summary>
        public const string REGISTER_CONTACT = "register.contact";
        public const string REGISTER_COUNTRY = "register.country";

        public const string REGISTER_EMAIL = "register.email";

        public const string REGISTER_FIRST_NAME = "register.first.name";

        public const string REGISTER_LAST_NAME = "register.last.name";

        public const string REGISTER_MIDDLE_NAME = "register.middle.name";

        public const string REGISTER_SALUTATION = "register.salutation";
        /// <summary>
        /// Agreement screen keys for the agree, cancel, decline and grid buttons, plus the line,
        /// title and highlight keys.
        /// </summary>
        public const string AGREEMENT_AGREE_BUTTON = "agreement.agree.button";
        public const string AGREEMENT_CANCEL_BUTTON = "agreement.cancel.button";
        public const string AGREEMENT_DECLINE_BUTTON = "agreement.decline.button";

        public const string AGREEMENT_GRID_BUTTON = "agreement.grid.button";

        public const string AGREEMENT_LINE = "agreement.line";

        public const string AGREEMENT_TITLE = "agreement.title";

        public const string AGREEMENT_HIGHLIGHT = "agreement.highlight";

        /// <summary>
        /// Loading popup keys for title, percent and cancel.
        /// </summary>
        public const string LOADING_POPUP_TITLE = "loading.popup.title";
        public const string LOADING_POPUP_PERCENT = "loading.popup.percent";
        public const string LOADING_POPUP_CANCEL = "loading.popup.cancel";

        /// <summary>
        /// A single animation layout key, followed by the picker field cell keys.
        /// PICKER_FIELD_CELL's value is a prefix of the stack layout key's value.
        /// </summary>
        public const string ANIMATION_IMAGE_STACKLAYOUT = "animation.image.stacklayout";

        public const string PICKER_FIELD_CELL_STACK_LAYOUT = "picker.field.cell.stack.layout";
        public const string PICKER_FIELD_CELL = "picker.field.cell";
        /// <summary>
        /// Keys under "st.popup." for title, description and close.
        /// </summary>
        public const string ST_POPUP_TITLE = "st.popup.title";

        public const string ST_POPUP_DESCRIPTION = "st.popup.description";

        public const string ST_POPUP_CLOSE = "st.popup.close";

        /// <summary>
        /// Confirm popup keys. All four share "confirm.popup." and stay separate from
        /// READER_CONFIRM_OPEN's "confirm.message".
        /// </summary>
        public const string CONFIRM_POPUP_TITLE = "confirm.popup.title";

        public const string CONFIRM_POPUP_MESSAGE = "confirm.popup.message";

        public const string CONFIRM_POPUP_OK = "confirm.popup.ok";

        public const string CONFIRM_POPUP_CANCEL = "confirm.popup.cancel";

        /// <summary>
        /// Update notice popup keys for title, message and OK.
        /// </summary>
        public const string UPDATE_NOTICE_POPUP_TITLE = "update.notice.popup.title";

        public const string UPDATE_NOTICE_POPUP_MESSAGE = "update.notice.popup.message";

        public const string UPDATE_NOTICE_POPUP_OK = "update.notice.popup.ok";

        /// <summary>
        /// Error title and message keys under "jailbroken.error.".
        /// </summary>
        public const string JAILBROKEN_ERROR_TITLE = "jailbroken.error.title";

        public const string JAILBROKEN_ERROR_MESSAGE = "jailbroken.error.message";

        /// <summary>
        /// Captcha keys. The four buttons end in ".button" and the two views end in ".view".
        /// </summary>
        public const string CAPTCHA_NEXT_BUTTON = "captcha.next.button";

        public const string CAPTCHA_CANCEL_BUTTON = "captcha.cancel.button";

        public const string CAPTCHA_REFRESH_BUTTON = "captcha.refresh.button";

        public const string CAPTCHA_VOICE_BUTTON = "captcha.voice.button";

        public const string CAPTCHA_IMAGE_VIEW = "captcha.image.view";

        public const string CAPTCHA_INPUT_VIEW = "captcha.input.view";

        /// <summary>
        /// Session management keys. The device detail keys share "session.device." and add one
        /// field segment each, such as name, udid, ip.address, os or login.time.
        /// </summary>
        public const string SESSION_MANAGE_SESSION_BUTTON = "session.manage.session.button";

        public const string SESSION_LAYOUT_INFO = "session.layout.info";

        public const string SESSION_DEVICE_NAME = "session.device.name";

        public const string LOG_FILE_NAME = "session.device.name";

        public const string SESSION_DEVICE_UDID = "session.device.udid";

        public const string SESSION_DEVICE_IP_ADDRESS = "session.device.ip.address";

        public const string SESSION_DEVICE_OS = "session.device.os";

        public const string SESSION_DEVICE_LOGIN_TIME = "session.device.login.time";

        public const string SESSION_DEVICE_LAST_ACTIVITY_TIME = "session.device.last.activity.time";

        public const string SESSION_DEVICE_APP_PACKAGE_NAME = "session.device.app.package.name";
        /// <summary>
        /// OSDP page keys for device ID, serial baud rate and SCBK. The baud-rate picker and cell
        /// keys differ only in their final segment.
        /// </summary>
        public const string READER_OSDP_PAGE_DEVICE_ID_CELL = "reader.osdp.page.device.id.cell";
        public const string READER_OSDP_PAGE_SERIAL_BAUDRATE_PICKER = "reader.osdp.page.serial.baudrate.picker";
        public const string READER_OSDP_PAGE_SERIAL_BAUDRATE_CELL = "reader.osdp.page.serial.baudrate.cell";
        public const string READER_OSDP_PAGE_SCBK_CELL = "reader.osdp.page.scbk.cell";
        /// <summary>
        /// The single prompt popup editor key.
        /// </summary>
        public const string PROMPT_POPUP_EDITOR = "prompt.popup.editor";
        /// <summary>
        /// This value joins several screen words into one key,
        /// "account.device.changepass.addaccount". It starts with "account.", so a prefix match on
        /// that string will also pick it up alongside the account keys near the top.
        /// </summary>
        public const string ACCOUNT_PAGE_ID = "account.device.changepass.addaccount";

    }
}
