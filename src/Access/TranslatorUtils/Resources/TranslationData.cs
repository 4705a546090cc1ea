using System;

namespace com.cyrodor.Access.TranslatorUtils.Resources {
    using System;
    
    
    public partial class TranslationData {
        
        /// <summary>
        ///   Looks up a localized string similar to PASS_TIMEOUT.
        /// </summary>
        public static string PASS_TIMEOUT {
            // Each getter asks the resource manager again on every read and keeps no copy, so a
            // text shown twice is looked up twice. A culture change made between reads shows up on
            // the next read.
            get {
                // The key must match the resource entry's name exactly, including case as stored.
                // If no entry with that name exists in the requested culture, its parents or the
                // neutral resources, GetString returns null rather than throwing. Callers that
                // concatenate or measure the result must allow for null.
                return ResourceManager.GetString("PASS_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TouchID.
        /// </summary>
        public static string PASS_TOUCHID {
            // The literal key is separate from the property name. Renaming the property leaves the
            // lookup intact, but editing the quoted key without renaming the resource entry makes
            // this return null.
            get {
                return ResourceManager.GetString("PASS_TOUCHID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm your passcode to hide PIN sensitively..
        /// </summary>
        public static string PASS_VALIDATE_DESCRIPTION {
            // The culture argument decides which satellite resource is tried first. Lookup then
            // falls back through the parent cultures to the neutral resources, so a missing
            // translation yields the neutral text instead of nothing.
            get {
                return ResourceManager.GetString("PASS_VALIDATE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong passcode!.
        /// </summary>
        public static string PASS_WRONG_WARNING {
            get {
                return ResourceManager.GetString("PASS_WRONG_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PASSWORD.
        /// </summary>
        public static string PASSWORD {
            get {
                return ResourceManager.GetString("PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bootloader version.
        /// </summary>
        public static string PERIPHERAL_BOOTLOADER {
            get {
                return ResourceManager.GetString("PERIPHERAL_BOOTLOADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware version.
        /// </summary>
        public static string PERIPHERAL_FW {
            get {
                return ResourceManager.GetString("PERIPHERAL_FW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyrodor needs permission to scan Bluetooth devices. Please go to &lt;b&gt;&lt;u&gt;Settings -&amp;gt; Privacy -&amp;gt; Bluetooth Sharing&lt;/u&gt;&lt;/b&gt; and make sure Cyrodor is &lt;b&gt;&lt;u&gt;ON&lt;/u&gt;&lt;/b&gt;.
        /// </summary>
        public static string PERMISSION_WARNING {
            // The stored text carries HTML tags for bold and underline and an escaped arrow. A
            // plain label would show the tags literally, so it only reads correctly in a view that
            // renders HTML.
            get {
                return ResourceManager.GetString("PERMISSION_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ADD NEW PERSON.
        /// </summary>
        public static string PERSON_ADD_TITLE {
            get {
                return ResourceManager.GetString("PERSON_ADD_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A message is send Out on ([Phone]) was sent to you to create your new password.
        ///         ([Secret]).
        /// </summary>
        public static string PERSON_CREATE_SUCCESS {
            // The returned text contains bracketed tokens such as [Phone] and [Secret]. This
            // getter does not fill them in, so any substitution has to happen on the returned
            // string and must use the exact token spelling.
            get {
                return ResourceManager.GetString("PERSON_CREATE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Once deleted you will no longer be able to see this person in Cyrodor. You will be able to add them back later into the system as a new person.
        ///         Do you confirm the delete process?.
        /// </summary>
        public static string PERSON_DELETE_CONFIRM {
            // This text spans two lines in the resource, so the returned string contains a line
            // break between the warning and the question.
            get {
                return ResourceManager.GetString("PERSON_DELETE_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Person has archived.
        /// </summary>
        public static string PERSON_HAS_ARCHIVED {
            get {
                return ResourceManager.GetString("PERSON_HAS_ARCHIVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Once resumed this person will be able to access buildings they where previously authorized for. Do you confirm the resume process?.
        /// </summary>
        public static string PERSON_RESUME_CONFIRM {
            get {
                return ResourceManager.GetString("PERSON_RESUME_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select any role that best describes your purpose of using Cyrodor. You can skip this step and come back later to change your privacy settings..
        /// </summary>
        public static string PERSON_ROLE_FILTER_TITLE {
            get {
                return ResourceManager.GetString("PERSON_ROLE_FILTER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Roles.
        /// </summary>
        public static string PERSON_ROLES_TITLE {
            get {
                return ResourceManager.GetString("PERSON_ROLES_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To which access control system do you belong to.
        /// </summary>
        public static string PERSON_STATUS_FILTER_TITLE {
            get {
                return ResourceManager.GetString("PERSON_STATUS_FILTER_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Once suspended this person will not be able to access any devices in any facility where they are profiled. Do you confirm the suspend process?.
        /// </summary>
        public static string PERSON_SUSPEND_CONFIRM {
            get {
                return ResourceManager.GetString("PERSON_SUSPEND_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Person has updated.
        /// </summary>
        public static string PERSON_UPDATE_SUCCESS {
            get {
                return ResourceManager.GetString("PERSON_UPDATE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Persons.
        /// </summary>
        public static string PERSONS_TITLE {
            get {
                return ResourceManager.GetString("PERSONS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phone.
        /// </summary>
        public static string PHONE {
            get {
                return ResourceManager.GetString("PHONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your phone's date and time are incorrect. Please update your date/time settings and retry..
        /// </summary>
        public static string PHONE_DATE_TIME_INCORRECT {
            get {
                return ResourceManager.GetString("PHONE_DATE_TIME_INCORRECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PIC firmware version.
        /// </summary>
        public static string PIC_FIRMWARE_VERSION {
            get {
                return ResourceManager.GetString("PIC_FIRMWARE_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SET UP PIN.
        /// </summary>
        public static string PIN {
            // This key and PIN_SETUP return the same neutral text but are separate entries. Each
            // can be translated differently, so changing one does not change the other.
            get {
                return ResourceManager.GetString("PIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please input valid pin with numbers only.
        /// </summary>
        public static string PIN_DESC {
            get {
                return ResourceManager.GetString("PIN_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PIN.
        /// </summary>
        public static string PIN_ENTER {
            get {
                return ResourceManager.GetString("PIN_ENTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authentication failed.
        /// </summary>
        public static string PIN_ERROR_AUTHENTICATE {
            get {
                return ResourceManager.GetString("PIN_ERROR_AUTHENTICATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The 2 PINs did not match please enter the same PIN in each box.
        /// </summary>
        public static string PIN_ERROR_NOT_MATCH_MESSAGE {
            get {
                return ResourceManager.GetString("PIN_ERROR_NOT_MATCH_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PASSWORD DIDN&apos;T MATCH.
        /// </summary>
        public static string PIN_ERROR_NOT_MATCH_TITLE {
            // This key sits under the PIN prefix, but its neutral text speaks of a password. The
            // key name and the wording are independent, and only the resource entry decides what
            // the user sees.
            get {
                return ResourceManager.GetString("PIN_ERROR_NOT_MATCH_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NEW PIN.
        /// </summary>
        public static string PIN_NEW {
            get {
                return ResourceManager.GetString("PIN_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SET UP PIN.
        /// </summary>
        public static string PIN_SETUP {
            get {
                return ResourceManager.GetString("PIN_SETUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please move device near sensor (for approx. 30 seconds) to recognize sensor. Application will display all sensor that have supported PIN number generation in this building..
        /// </summary>
        public static string PIN_SETUP_CHOOSE_SENSOR {
            // The stated wait time and the sensor-list promise are plain text. Nothing here ties
            // them to the actual scan duration, so a change in scan timing has to be reflected in
            // the resource entry by hand.
            get {
                return ResourceManager.GetString("PIN_SETUP_CHOOSE_SENSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;How many days to store PIN?&apos;.
        /// </summary>
        public static string PIN_SETUP_DAYS_TO_STORE {
            // The neutral text includes surrounding quote characters stored as an escaped
            // apostrophe. They are part of the value and appear wherever it is shown.
            get {
                return ResourceManager.GetString("PIN_SETUP_DAYS_TO_STORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting sensors list.
        /// </summary>
        public static string PIN_SETUP_GETTING_SENSOR_LIST {
            get {
                return ResourceManager.GetString("PIN_SETUP_GETTING_SENSOR_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set up your personal PIN number..
        /// </summary>
        public static string PIN_SETUP_NEW {
            get {
                return ResourceManager.GetString("PIN_SETUP_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No expired..
        /// </summary>
        public static string PIN_SETUP_NO_EXPIRED {
            get {
                return ResourceManager.GetString("PIN_SETUP_NO_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PIN NOT SET UP.
        /// </summary>
        public static string PIN_SETUP_NOT_EXISTED {
            get {
                return ResourceManager.GetString("PIN_SETUP_NOT_EXISTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Request one-time PIN code..
        /// </summary>
        public static string PIN_SETUP_REQUEST_OTP_PIN {
            get {
                return ResourceManager.GetString("PIN_SETUP_REQUEST_OTP_PIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PIN LOOKUP.
        /// </summary>
        public static string PIN_SETUP_REQUEST_PIN {
            get {
                return ResourceManager.GetString("PIN_SETUP_REQUEST_PIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose security sensor..
        /// </summary>
        public static string PIN_SETUP_SENSOR_SUPPORT_OTP {
            get {
                return ResourceManager.GetString("PIN_SETUP_SENSOR_SUPPORT_OTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show PIN.
        /// </summary>
        public static string PIN_SETUP_SHOW_PIN {
            get {
                return ResourceManager.GetString("PIN_SETUP_SHOW_PIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your PIN list..
        /// </summary>
        public static string PIN_SETUP_YOUR_PIN {
            get {
                return ResourceManager.GetString("PIN_SETUP_YOUR_PIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PIR CONFIGURATION.
        /// </summary>
        public static string PIR_CONFIGURATION {
            get {
                return ResourceManager.GetString("PIR_CONFIGURATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Digital Signature Key.
        /// </summary>
        public static string PIV_KEY_A_DIG_SIG {
            get {
                return ResourceManager.GetString("PIV_KEY_A_DIG_SIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key Management Key.
        /// </summary>
        public static string PIV_KEY_A_MNGEMENT {
            get {
                return ResourceManager.GetString("PIV_KEY_A_MNGEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authentication Key.
        /// </summary>
        public static string PIV_KEY_AUTH {
            get {
                return ResourceManager.GetString("PIV_KEY_AUTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Authentication Key.
        /// </summary>
        public static string PIV_KEY_CARD_AUTH {
            get {
                return ResourceManager.GetString("PIV_KEY_CARD_AUTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string PIV_KEY_UNKNOWN {
            get {
                return ResourceManager.GetString("PIV_KEY_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONNECTED.
        /// </summary>
        public static string PKI_CONNECTED {
            get {
                return ResourceManager.GetString("PKI_CONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Portrait.
        /// </summary>
        public static string PORTRAIT {
            get {
                return ResourceManager.GetString("PORTRAIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power cycle R-module.
        /// </summary>
        public static string POWER_CYCLE_R_MODULE {
            get {
                return ResourceManager.GetString("POWER_CYCLE_R_MODULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Present.
        /// </summary>
        public static string PRESENT {
            get {
                return ResourceManager.GetString("PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All items.
        /// </summary>
        public static string PRIVACY_ALL_ITEM {
            get {
                return ResourceManager.GetString("PRIVACY_ALL_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait loading your buildings..
        /// </summary>
        public static string PRIVACY_LOADING_BUILDINGS {
            get {
                return ResourceManager.GetString("PRIVACY_LOADING_BUILDINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We have changed the VIA CyroDor Privacy Policy..
        /// </summary>
        public static string PRIVACY_POLICY_CHANGE_DECRIPTION {
            get {
                return ResourceManager.GetString("PRIVACY_POLICY_CHANGE_DECRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We must share various activity or credential data when using Cyrodor as it is Cyrodor&apos;s understanding that your assets should have the maximum protection that current technology can offer. By entering the Cyrodor. You acknowledge that you understand this and you consent to this and you are able to leave and remove/uninstall any Cyrodor software on the device you installed it on at any time. The application is free so when you leave or uninstall it no payment will be refunded..
        /// </summary>
        public static string PRIVACY_POLICY_HIGHLIGHT_NOTE {
            // The resource stores this long notice as one string. Any line wrapping is left to the
            // view that displays it.
            get {
                return ResourceManager.GetString("PRIVACY_POLICY_HIGHLIGHT_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyrodor needs access to your general Legal Notice privacy information before you can continue. This is your personal data and is treated with the utmost security. When you enter your email and password you give Cyrodor the right to use the security of your personal data..
        /// </summary>
        public static string PRIVACY_POLICY_INFO {
            get {
                return ResourceManager.GetString("PRIVACY_POLICY_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LEGAL NOTICE PRIVACY POLICY.
        /// </summary>
        public static string PRIVACY_POLICY_LEGAL_NOTICE {
            get {
                return ResourceManager.GetString("PRIVACY_POLICY_LEGAL_NOTICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy Policy.
        /// </summary>
        public static string PRIVACY_POLICY_TITLE {
            get {
                return ResourceManager.GetString("PRIVACY_POLICY_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building.
        /// </summary>
        public static string PRIVACY_SETTING_BUILDING {
            get {
                return ResourceManager.GetString("PRIVACY_SETTING_BUILDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fortress Door &amp; Computers.
        /// </summary>
        public static string PRIVACY_SETTING_DOOR_AND_COMPUTER {
            get {
                return ResourceManager.GetString("PRIVACY_SETTING_DOOR_AND_COMPUTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emergency.
        /// </summary>
        public static string PRIVACY_SETTING_EMERGENCY {
            get {
                return ResourceManager.GetString("PRIVACY_SETTING_EMERGENCY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Facility.
        /// </summary>
        public static string PRIVACY_SETTING_FACILITY {
            get {
                return ResourceManager.GetString("PRIVACY_SETTING_FACILITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string PRIVACY_SETTING_LOCATION {
            get {
                return ResourceManager.GetString("PRIVACY_SETTING_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy.
        /// </summary>
        public static string PRIVACY_TITLE {
            get {
                return ResourceManager.GetString("PRIVACY_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Keys.
        /// </summary>
        public static string PROGRAM_KEYS_TITLE {
            get {
                return ResourceManager.GetString("PROGRAM_KEYS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROGRAM KEYS.
        /// </summary>
        public static string PROGRAM_THE_KEYS {
            get {
                return ResourceManager.GetString("PROGRAM_THE_KEYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t read sensor information..
        /// </summary>
        public static string READ_SENSOR_INFO_ERROR {
            get {
                return ResourceManager.GetString("READ_SENSOR_INFO_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reader serial.
        /// </summary>
        public static string READER_SERIAL {
            get {
                return ResourceManager.GetString("READER_SERIAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to reboot scanner.
        /// </summary>
        public static string REBOOT_DEVICE_CONFIRM {
            get {
                return ResourceManager.GetString("REBOOT_DEVICE_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to REBOOT SENSOR.
        /// </summary>
        public static string REBOOT_SENSOR {
            get {
                return ResourceManager.GetString("REBOOT_SENSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resting sensor information..
        /// </summary>
        public static string REFRESH_SENSOR_INFORMATION_PROCESS {
            get {
                return ResourceManager.GetString("REFRESH_SENSOR_INFORMATION_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register.
        /// </summary>
        public static string REGISTER {
            get {
                return ResourceManager.GetString("REGISTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country.
        /// </summary>
        public static string REGISTER_COUNTRY {
            get {
                return ResourceManager.GetString("REGISTER_COUNTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Australia.
        /// </summary>
        public static string REGISTER_COUNTRY_AU {
            get {
                return ResourceManager.GetString("REGISTER_COUNTRY_AU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Canada.
        /// </summary>
        public static string REGISTER_COUNTRY_CA {
            get {
                return ResourceManager.GetString("REGISTER_COUNTRY_CA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Zealand.
        /// </summary>
        public static string REGISTER_COUNTRY_NZ {
            get {
                return ResourceManager.GetString("REGISTER_COUNTRY_NZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to United Kingdom.
        /// </summary>
        public static string REGISTER_COUNTRY_UK {
            get {
                return ResourceManager.GetString("REGISTER_COUNTRY_UK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to United States.
        /// </summary>
        public static string REGISTER_COUNTRY_US {
            get {
                return ResourceManager.GetString("REGISTER_COUNTRY_US", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register failed.
        /// </summary>
        public static string REGISTER_FAILED {
            get {
                return ResourceManager.GetString("REGISTER_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Name((Given Name)).
        /// </summary>
        public static string REGISTER_FIRST_NAME {
            get {
                return ResourceManager.GetString("REGISTER_FIRST_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Name((surname)).
        /// </summary>
        public static string REGISTER_LAST_NAME {
            get {
                return ResourceManager.GetString("REGISTER_LAST_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the 6 digit OTP code you received.
        /// </summary>
        public static string REGISTER_OTP_SUCCESS_DESCRIPTION {
            // The digit count in this text is fixed wording. It must be kept in step with whatever
            // length the code entry field accepts, because nothing here enforces it.
            get {
                return ResourceManager.GetString("REGISTER_OTP_SUCCESS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PERSONAL PROFILE.
        /// </summary>
        public static string REGISTER_PAGE_TITLE {
            get {
                return ResourceManager.GetString("REGISTER_PAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registering.
        /// </summary>
        public static string REGISTER_PROCESS {
            get {
                return ResourceManager.GetString("REGISTER_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dr.
        /// </summary>
        public static string REGISTER_SALUTATION_DR {
            get {
                return ResourceManager.GetString("REGISTER_SALUTATION_DR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miss.
        /// </summary>
        public static string REGISTER_SALUTATION_MISS {
            get {
                return ResourceManager.GetString("REGISTER_SALUTATION_MISS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mr.
        /// </summary>
        public static string REGISTER_SALUTATION_MR {
            get {
                return ResourceManager.GetString("REGISTER_SALUTATION_MR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mrs.
        /// </summary>
        public static string REGISTER_SALUTATION_MRS {
            get {
                return ResourceManager.GetString("REGISTER_SALUTATION_MRS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thank you for registering for Cyrodor to access buildings secured with technology dedicated to protecting your every move..
        /// </summary>
        public static string REGISTER_SUCCESS_DESCRIPTION {
            get {
                return ResourceManager.GetString("REGISTER_SUCCESS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thank you.
        /// </summary>
        public static string REGISTER_SUCCESS_TITLE {
            get {
                return ResourceManager.GetString("REGISTER_SUCCESS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to email.
        /// </summary>
        public static string REGISTER_USE_EMAIL {
            get {
                return ResourceManager.GetString("REGISTER_USE_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to phone.
        /// </summary>
        public static string REGISTER_USE_PHONE {
            get {
                return ResourceManager.GetString("REGISTER_USE_PHONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to REGISTERING.
        /// </summary>
        public static string REGISTERING {
            get {
                return ResourceManager.GetString("REGISTERING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remember.
        /// </summary>
        public static string REMEMBER {
            get {
                return ResourceManager.GetString("REMEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote active device successfully.
        /// </summary>
        public static string REMOTE_ACTIVE_DEVICE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("REMOTE_ACTIVE_DEVICE_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This VIA Smart Key is no longer not valid as a physical mobile key to gain building access to secured VIA facilities are uninstalled. If you would like to add it as a VIA Pass again in the future, please open the app again and tap BUILDINGS/ADD VIA PASS..
        /// </summary>
        public static string REMOVE_APPLE_PASS_DESCRIPTION {
            get {
                return ResourceManager.GetString("REMOVE_APPLE_PASS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove VIA Smart Key.
        /// </summary>
        public static string REMOVE_APPLE_PASS_HEADER {
            get {
                return ResourceManager.GetString("REMOVE_APPLE_PASS_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Any mobile devices in which the session was active will be logged out..
        /// </summary>
        public static string REMOVE_SESSION_DESCRIPTION {
            get {
                return ResourceManager.GetString("REMOVE_SESSION_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully logged out..
        /// </summary>
        public static string REMOVE_SESSION_DESCRIPTION_OK {
            get {
                return ResourceManager.GetString("REMOVE_SESSION_DESCRIPTION_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logout from your devices.
        /// </summary>
        public static string REMOVE_SESSION_HEADER {
            get {
                return ResourceManager.GetString("REMOVE_SESSION_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report.
        /// </summary>
        public static string REPORT {
            get {
                return ResourceManager.GetString("REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed create request location.
        /// </summary>
        public static string REQUEST_SENT_ERROR {
            get {
                return ResourceManager.GetString("REQUEST_SENT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send request successfully.Please wait until we notify your location to your admin. Thank you for using the Cyrodor software ..
        /// </summary>
        public static string REQUEST_SENT_SUCCESS {
            get {
                return ResourceManager.GetString("REQUEST_SENT_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Provisioning setting failed.
        /// </summary>
        public static string REQUEST_WEB_PROVISIONING_FAILED {
            get {
                return ResourceManager.GetString("REQUEST_WEB_PROVISIONING_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Provisioning setting successfully.
        /// </summary>
        public static string REQUEST_WEB_PROVISIONING_SUCCESS {
            get {
                return ResourceManager.GetString("REQUEST_WEB_PROVISIONING_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to REQUESTING.
        /// </summary>
        public static string REQUESTING {
            get {
                return ResourceManager.GetString("REQUESTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Require 2 factor authentication.
        /// </summary>
        public static string REQUIRE_TWO_FACTOR {
            get {
                return ResourceManager.GetString("REQUIRE_TWO_FACTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you did not receive the 6-digit OTP code. Select RESEND VIA EMAIL or RESEND VIA MOBILE for a new code to be sent. Check your email or SMS messages on your mobile..
        /// </summary>
        public static string RESEND_VERIFICATION_CODE {
            // This text names two resend actions by their button captions. If RESEND_VIA_EMAIL or
            // RESEND_VIA_SMS change, this entry has to be edited as well to stay consistent.
            get {
                return ResourceManager.GetString("RESEND_VERIFICATION_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resend via email.
        /// </summary>
        public static string RESEND_VIA_EMAIL {
            get {
                return ResourceManager.GetString("RESEND_VIA_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resend via mobile SMS.
        /// </summary>
        public static string RESEND_VIA_SMS {
            get {
                return ResourceManager.GetString("RESEND_VIA_SMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to reset the sensor bluetooth name.Sensor will reboot after reset bluetooth name successfully.
        /// </summary>
        public static string RESET_BLUETOOTH_CONFIRM {
            get {
                return ResourceManager.GetString("RESET_BLUETOOTH_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RESTART SCANNING.
        /// </summary>
        public static string RESTART_SCANNING {
            get {
                return ResourceManager.GetString("RESTART_SCANNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart scanning. Scanning process for approximately 20 seconds, please wait..
        /// </summary>
        public static string RESTART_SCANNING_LOADING {
            // The approximate duration is part of the text only, and no timer reads it.
            get {
                return ResourceManager.GetString("RESTART_SCANNING_LOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revision ID.
        /// </summary>
        public static string REVISION_ID {
            get {
                return ResourceManager.GetString("REVISION_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to REVOKE VIA SMART KEY.
        /// </summary>
        public static string REVOKE_APPLE_PASS {
            get {
                return ResourceManager.GetString("REVOKE_APPLE_PASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right to Left.
        /// </summary>
        public static string RIGHT_TO_LEFT {
            get {
                return ResourceManager.GetString("RIGHT_TO_LEFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Roles.
        /// </summary>
        public static string ROLES_TEXT {
            get {
                return ResourceManager.GetString("ROLES_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Router.
        /// </summary>
        public static string ROUTER {
            get {
                return ResourceManager.GetString("ROUTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Router version.
        /// </summary>
        public static string ROUTER_VERSION {
            get {
                return ResourceManager.GetString("ROUTER_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to Settings on your mobile phone, tap and turn Bluetooth On..
        /// </summary>
        public static string RP_ACTIVATE_STEP_ONE {
            get {
                return ResourceManager.GetString("RP_ACTIVATE_STEP_ONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROGRAM SAM HOUSE KEY.
        /// </summary>
        public static string PELRIRIO_FACTORY_TITLE {
            get {
                return ResourceManager.GetString("PELRIRIO_FACTORY_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAM HOUSE KEY IS NOT PROGRAMMED.
        /// </summary>
        public static string PELRIRIO_HAS_NOT_PROGRAM_SAM_HOUSE_KEY {
            get {
                return ResourceManager.GetString("PELRIRIO_HAS_NOT_PROGRAM_SAM_HOUSE_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyrodor Access key information.
        /// </summary>
        public static string CYRODOR_BLE_DESCRIPTION {
            get {
                return ResourceManager.GetString("CYRODOR_BLE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CYRODOR ACCESS KEY.
        /// </summary>
        public static string CYRODOR_BLE_TITLE {
            get {
                return ResourceManager.GetString("CYRODOR_BLE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAM applet identifier.
        /// </summary>
        public static string SAM_APPLET_VERSION {
            get {
                return ResourceManager.GetString("SAM_APPLET_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authentication session.
        /// </summary>
        public static string SAM_AUTHEN_SESSION {
            get {
                return ResourceManager.GetString("SAM_AUTHEN_SESSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAM Information.
        /// </summary>
        public static string SAM_INFORMATION {
            get {
                return ResourceManager.GetString("SAM_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAM serial.
        /// </summary>
        public static string SAM_SERIAL {
            get {
                return ResourceManager.GetString("SAM_SERIAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAM identifier is empty.
        /// </summary>
        public static string SAM_SERIAL_IS_EMPTY {
            get {
                return ResourceManager.GetString("SAM_SERIAL_IS_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAM type.
        /// </summary>
        public static string SAM_TYPE {
            get {
                return ResourceManager.GetString("SAM_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAM unique identifier.
        /// </summary>
        public static string SAM_UNIQUE_ID {
            get {
                return ResourceManager.GetString("SAM_UNIQUE_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAM version.
        /// </summary>
        public static string SAM_VERSION {
            get {
                return ResourceManager.GetString("SAM_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAM version, SAM serial is ambiguous.
        /// </summary>
        public static string SAM_VERSION_SERIAL_IS_AMBIGUOUS {
            get {
                return ResourceManager.GetString("SAM_VERSION_SERIAL_IS_AMBIGUOUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string SAVE {
            get {
                return ResourceManager.GetString("SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to Google Pay.
        /// </summary>
        public static string SAVE_TO_GOOGLE_PAY {
            get {
                return ResourceManager.GetString("SAVE_TO_GOOGLE_PAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanning.
        /// </summary>
        public static string SCANNING {
            get {
                return ResourceManager.GetString("SCANNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure Boot.
        /// </summary>
        public static string SECURE_BOOT {
            get {
                return ResourceManager.GetString("SECURE_BOOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SELF ENROLMENT.
        /// </summary>
        public static string SELF_ENCROLLMENT {
            // This key and SELF_ENROLLMENT are different entries with slightly different spellings
            // in both key and text. A lookup through one never returns the other's translation.
            get {
                return ResourceManager.GetString("SELF_ENCROLLMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SELF ENROLLMENT.
        /// </summary>
        public static string SELF_ENROLLMENT {
            // This is the second of two enrollment keys. Whichever one the caller uses decides
            // which translation is displayed.
            get {
                return ResourceManager.GetString("SELF_ENROLLMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select any mobile token below to view  Desfire ID  Card, select security sensor with green  R  to setup NFC capable phone.   If security sensor is red with a lock or green with the number   1, 2, 3  below, it is not compatible with NFC capable phone..
        /// </summary>
        public static string SELF_ENROLLMENT_TUTORIAL {
            // The neutral text contains runs of extra spaces around the quoted terms. They are
            // part of the stored value and show up in views that keep whitespace.
            get {
                return ResourceManager.GetString("SELF_ENROLLMENT_TUTORIAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEND.
        /// </summary>
        public static string SEND {
            get {
                return ResourceManager.GetString("SEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send CLI command.
        /// </summary>
        public static string SEND_CLI_COMMAND {
            get {
                return ResourceManager.GetString("SEND_CLI_COMMAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEND LOCATE COMMAND.
        /// </summary>
        public static string SEND_LOCATE_COMMAND {
            get {
                return ResourceManager.GetString("SEND_LOCATE_COMMAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SENDING.
        /// </summary>
        public static string SENDING {
            get {
                return ResourceManager.GetString("SENDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SENSITIVE.
        /// </summary>
        public static string SENSITIVE {
            get {
                return ResourceManager.GetString("SENSITIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor activation.
        /// </summary>
        public static string SENSOR_ACTIVATION {
            get {
                return ResourceManager.GetString("SENSOR_ACTIVATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Activation Distance.
        /// </summary>
        public static string SENSOR_ACTIVATION_DISTANCE {
            get {
                return ResourceManager.GetString("SENSOR_ACTIVATION_DISTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string SENSOR_ACTIVATION_DISTANCE_DEFAULT {
            get {
                return ResourceManager.GetString("SENSOR_ACTIVATION_DISTANCE_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch.
        /// </summary>
        public static string SENSOR_ACTIVATION_DISTANCE_SWITCH {
            get {
                return ResourceManager.GetString("SENSOR_ACTIVATION_DISTANCE_SWITCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Identity system.
        /// </summary>
        public static string SENSOR_ACTIVATION_IDENTITY_SYSTEM {
            get {
                return ResourceManager.GetString("SENSOR_ACTIVATION_IDENTITY_SYSTEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor Activation Method.
        /// </summary>
        public static string SENSOR_ACTIVATION_METHOD {
            get {
                return ResourceManager.GetString("SENSOR_ACTIVATION_METHOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Touch.
        /// </summary>
        public static string SENSOR_ACTIVATION_TOUCH {
            get {
                return ResourceManager.GetString("SENSOR_ACTIVATION_TOUCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CYRODOR SENSOR PIN ADMIN.
        /// </summary>
        public static string SENSOR_ADMIN_PIN {
            get {
                return ResourceManager.GetString("SENSOR_ADMIN_PIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to After Hours.
        /// </summary>
        public static string SENSOR_AFTER_HOURS {
            get {
                return ResourceManager.GetString("SENSOR_AFTER_HOURS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Altitude.
        /// </summary>
        public static string SENSOR_ALTITUDE {
            get {
                return ResourceManager.GetString("SENSOR_ALTITUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apple device range.
        /// </summary>
        public static string SENSOR_APPLE_DEVICE_RANGE {
            get {
                return ResourceManager.GetString("SENSOR_APPLE_DEVICE_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assigned WiFi MAC Address.
        /// </summary>
        public static string SENSOR_ASSIGNED_WIFI_MACADDRESS {
            get {
                return ResourceManager.GetString("SENSOR_ASSIGNED_WIFI_MACADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Disconnect.
        /// </summary>
        public static string SENSOR_AUTO_DISCONNECT {
            get {
                return ResourceManager.GetString("SENSOR_AUTO_DISCONNECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BLE MAC address.
        /// </summary>
        public static string SENSOR_BLE_MAC_ADDRESS {
            get {
                return ResourceManager.GetString("SENSOR_BLE_MAC_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BLE version.
        /// </summary>
        public static string SENSOR_BLE_VERSION {
            get {
                return ResourceManager.GetString("SENSOR_BLE_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Build data failed..
        /// </summary>
        public static string SENSOR_BUILD_DATA_FAILED {
            get {
                return ResourceManager.GetString("SENSOR_BUILD_DATA_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building system.
        /// </summary>
        public static string SENSOR_BUILDINGSYSTEM {
            get {
                return ResourceManager.GetString("SENSOR_BUILDINGSYSTEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CALIBRATE.
        /// </summary>
        public static string SENSOR_CALIBRATE {
            get {
                return ResourceManager.GetString("SENSOR_CALIBRATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor calibration process, please wait..
        /// </summary>
        public static string SENSOR_CALIBRATING {
            get {
                return ResourceManager.GetString("SENSOR_CALIBRATING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You cannot open this door from application. Your administrator has to set the Access type to &lt;b&gt;&lt;u&gt;Manual Activation&lt;/u&gt;&lt;/b&gt;. &lt;br&gt;&lt;br&gt;If the Access type is set to &lt;b&gt;&lt;u&gt;Manual Activation&lt;/u&gt;&lt;/b&gt;, make sure ipad &lt;b&gt;&lt;u&gt;iOS Version&lt;/u&gt;&lt;/b&gt; is at least &lt;b&gt;&lt;u&gt;12.4&lt;/u&gt;&lt;/b&gt; and ipad has to be compatible with &lt;b&gt;&lt;u&gt;NFC&lt;/u&gt;&lt;/b&gt; (this feature has to be enabled when ipad was manufactured).&lt;br&gt;&lt;br&gt;Fortress SecureConnect can be used to override and to open this door..
        /// </summary>
        public static string SENSOR_CANNOT_OPEN_DOOR {
            // Like the permission warning, this value embeds HTML tags and line breaks. It needs
            // an HTML-capable view, and a translation must keep the markup balanced or the
            // rendering breaks.
            get {
                return ResourceManager.GetString("SENSOR_CANNOT_OPEN_DOOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot read hardware information. Please open sensor cover for checking hardware..
        /// </summary>
        public static string SENSOR_CANNOT_READ_HARDWARE_INFORMATION {
            get {
                return ResourceManager.GetString("SENSOR_CANNOT_READ_HARDWARE_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card system.
        /// </summary>
        public static string SENSOR_CARDSYSTEM {
            get {
                return ResourceManager.GetString("SENSOR_CARDSYSTEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BGM111 Elactec.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_BGM111_ELACTEC {
            // The chip-type entries map hardware identifiers to display names only. Choosing which
            // key applies to a given sensor is done by the caller, so adding a chip type needs
            // both a resource entry and a matching property.
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_BGM111_ELACTEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluegiga BGM113 RF-IDEAS.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_BGM113_RFIDEAS {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_BGM113_RFIDEAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluegiga BLE113 RF-IDEAS.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_BLUEGIGA113_RFIDEAS {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_BLUEGIGA113_RFIDEAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cypress (WL).
        /// </summary>
        public static string SENSOR_CHIP_TYPE_CYPRESS_WL {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_CYPRESS_WL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nordic Semi-Conductor nRF51822.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF51 {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF51", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 471 Badgeholder.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_BAGE_HOLDER {
            // The property name and the neutral text spell the holder name differently. The key
            // string, not the display text, is what ties this property to its entry.
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_BAGE_HOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 472 BSI.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_BSI {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_BSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 Excitor.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_EXCITOR {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_EXCITOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 470 Extender.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_EXTENDER {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_EXTENDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 473 R-Module.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_HID_R_MODULE {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_HID_R_MODULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 480 R-Module.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_HID_R_MODULE_G3 {
            // The G3 and G4 suffixes in these property names and the numbers in the texts are
            // independent. The display text alone does not reveal which key a caller used.
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_HID_R_MODULE_G3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 470 R-Module.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_HID_R_MODULE_G4 {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_HID_R_MODULE_G4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 483 Inline Reader G3.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_INLINE_G3 {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_INLINE_G3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 484 Inline Reader G3.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_INLINE_G3_SECURED {
            // This entry and SECURED's sibling share the same descriptive words and differ only in
            // the number. A caller mixing up the two keys would show a near-identical label, which
            // is easy to miss.
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_INLINE_G3_SECURED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 490 Inline Reader.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_INLINE_USB {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_INLINE_USB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 421 IOT sensor.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR {
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NRF52 420 IoT Sensor.
        /// </summary>
        public static string SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_G3 {
            // The neutral texts of the two IoT sensor keys differ in capitalisation as well as
            // number. Each is a separate entry with its own translation.
            get {
                return ResourceManager.GetString("SENSOR_CHIP_TYPE_NRF52_IOT_SENSOR_G3", resourceCulture);
            }
        }
    }
}
