/*
 * Backs the detail screen for one wallet card: the view binds to its text fields, flags and
 * commands, and every setter raises PropertyChanged even when the value is unchanged. Assigning
 * CardData is the entry point that refreshes the derived fields through SetInfo.
 * AutoAuthenticateStatus is the one property that writes back into the card, so it depends on
 * CardData already being set. GetText and GetCertText turn raw values into display strings: blank
 * text becomes a space, and a certificate end date becomes a long date.
 */
using Newtonsoft.Json;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using Cyteno.Core.Services;
using Cyteno.Core.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.TranslatorUtils;
using System;
using Cyteno.Core.Extensions;
using com.cyrodor.wallet.core.Models;

namespace com.cyrodor.Access.ViewModels
{
    public partial class CardDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Detail screen for one wallet card. Fields are filled from CardData through SetInfo,
        /// which is declared in another part of this partial class.
        /// </summary>
        private bool hasLog;
        private bool hasLicense;
        /// <summary>
        /// Backing field for CardData; assigning it directly, not through the property, skips both
        /// the change notification and the SetInfo refresh.
        /// </summary>
        private WalletCardData cardData;
        private string accountLogin;
        private string identitySystem;
        private string contactInformation;
        private string accountName;
        private string licenseTitle;
        private string lastUse;
        private string expire;
        private bool autoAuthenticateStatus;
        private bool autoAuthenticateEnabled;
        private CertificateExpireViewModel certificateExpire;
        private bool certificateExpireVisible;
        private bool pinAccessIsVisible;

        /// <summary>
        /// The constructor creates an empty CertificateExpire, so a binding to its members finds an
        /// object before any card is assigned.
        /// </summary>
        public CardDetailViewModel()
        {
            CertificateExpire = new CertificateExpireViewModel();
        }

        private System.Windows.Input.ICommand longPressCommand;
        private System.Windows.Input.ICommand licenseCommand;
        private System.Windows.Input.ICommand eventLogCommand;
        private System.Windows.Input.ICommand doneCommand;
        private System.Windows.Input.ICommand pinAccessCommand;
        /// <summary>
        /// Log prefix shared by SetCanDelete and GetText.
        /// </summary>
        private const string TAG = "[cyrodor.Access.iOS.UI.Pages]";

        public bool HasLog
        {
            get => hasLog;
            set
            {
                hasLog = value;
                NotifyPropertyChanged("HasLog");
            }
        }

        public bool HasLicense
        {
            get => hasLicense;
            set
            {
                hasLicense = value;
                NotifyPropertyChanged("HasLicense");
            }
        }

        /// <summary>
        /// Each assignment also reruns SetInfo, so every derived field refreshes whenever the card
        /// changes.
        /// </summary>
        public WalletCardData CardData
        {
            get { return cardData; }
            set
            {
                // The field is stored before SetInfo runs, so SetInfo reads the new card and not
                // the previous one.
                cardData = value;
                // With no argument, CallerMemberName fills in "CardData". Listeners to CardData
                // are notified before any notifications SetInfo raises for the derived fields.
                NotifyPropertyChanged();
                SetInfo();
            }
        }

        public string AccountLogin
        {
            get => accountLogin;
            set
            {
                accountLogin = value;
                NotifyPropertyChanged("AccountLogin");
            }
        }

        public string IdentitySystem
        {
            get => identitySystem;
            set
            {
                identitySystem = value;
                NotifyPropertyChanged("IdentitySystem");
            }
        }

        public string ContactInformation
        {
            get => contactInformation;
            set
            {
                contactInformation = value;
                NotifyPropertyChanged("ContactInformation");
            }
        }

        public string AccountName
        {
            get => accountName;
            set
            {
                accountName = value;
                NotifyPropertyChanged("AccountName");
            }
        }
        public string LicenseTitle
        {
            get => licenseTitle;
            set
            {
                licenseTitle = value;
                NotifyPropertyChanged("LicenseTitle");
            }
        }
        public string LastUse
        {
            get => lastUse;
            set
            {
                lastUse = value;
                NotifyPropertyChanged("LastUse");
            }
        }
        public string Expire
        {
            get => expire;
            set
            {
                expire = value;
                NotifyPropertyChanged("Expire");
            }
        }
        /// <summary>
        /// Each assignment is also written to CardData, so CardData must be set first or the setter
        /// throws a NullReferenceException. Setting the value during load also writes it back.
        /// </summary>
        public bool AutoAuthenticateStatus
        {
            get => autoAuthenticateStatus;
            set
            {
                // The field and its notification are updated before the write-back to CardData, so
                // bound views see the new state first.
                autoAuthenticateStatus = value;
                NotifyPropertyChanged("AutoAuthenticateStatus");
                
                // The write-back runs on every assignment, including one that repeats the current
                // value, so UpdateAuthenticate may be called with an unchanged flag.
                CardData.UpdateAuthenticate(value);
            }
        }

        public bool AutoAuthenticateEnabled
        {
            get => autoAuthenticateEnabled;
            set
            {
                autoAuthenticateEnabled = value;
                NotifyPropertyChanged("AutoAuthenticateEnabled");
            }
        }

        public CertificateExpireViewModel CertificateExpire
        {
            get => certificateExpire;
            set
            {
                certificateExpire = value;
                NotifyPropertyChanged("CertificateExpire");
            }
        }

        public bool CertificateExpireVisible
        {
            get => certificateExpireVisible;
            set
            {
                certificateExpireVisible = value;
                NotifyPropertyChanged("CertificateExpireVisible");
            }
        }

        public bool PinAccessIsVisible
        {
            get => pinAccessIsVisible;
            set
            {
                pinAccessIsVisible = value;
                NotifyPropertyChanged("PinAccessIsVisible");
            }
        }
        public System.Windows.Input.ICommand LongPressCommand
        {
            get { return longPressCommand; }
            // Replacing a command raises a notification, so a control bound to it picks up the new
            // command. The same holds for the other four command properties.
            set { longPressCommand = value; NotifyPropertyChanged("LongPressCommand"); }
        }
        public System.Windows.Input.ICommand LicenseCommand
        {
            get { return licenseCommand; }
            set { licenseCommand = value; NotifyPropertyChanged("LicenseCommand"); }
        }
        public System.Windows.Input.ICommand EventLogCommand
        {
            get { return eventLogCommand; }
            set { eventLogCommand = value; NotifyPropertyChanged("EventLogCommand"); }
        }
        public System.Windows.Input.ICommand DoneCommand
        {
            get { return doneCommand; }
            set { doneCommand = value; NotifyPropertyChanged("DoneCommand"); }
        }
        public System.Windows.Input.ICommand PinAccessCommand
        {
            get => pinAccessCommand;
            set
            {
                pinAccessCommand = value;
                NotifyPropertyChanged("PinAccessCommand"); ;
            }
        }
        /// <summary>
        /// Only hasLog is stored; val is used only in the log message.
        /// </summary>
        public void SetCanDelete(bool val, bool hasLog)
        {
            // bool.ToString gives "True" or "False", so the message reads, for example,
            // "SetCanDelete() = True".
            Log.Debug(TAG, $"SetCanDelete() = {val.ToString()}");
            // The property setter is used, not the field, so the view is notified that the log
            // section's visibility may have changed.
            HasLog = hasLog;
        }

        /// <summary>
        /// Blank text becomes a single space instead of an empty string, so the bound label keeps
        /// its content.
        /// </summary>
        private string GetText(string txt)
        {
            Log.Debug(TAG, $"getText()");
            // IsNullOrWhiteSpace covers null, "" and whitespace-only input such as "   ". All
            // three return the same single space.
            if (string.IsNullOrWhiteSpace(txt))
                return " ";

            return txt;
        }

        /// <summary>
        /// Null data or an unset end date (DateTime.MinValue) gives an empty string. Otherwise the
        /// date is written out in the current culture's month names, for example "March 05 2024".
        /// </summary>
        private string GetCertText(CertificateData data)
        {
            if (data != null)
            {
                var endDate = data.EndDate;
                // Equals compares the whole DateTime, time included. For example, an end date of
                // DateTime.MinValue plus one hour is not equal, so it is formatted as "January 01
                // 0001".
                if (!endDate.Equals(DateTime.MinValue))
                {
                    // "MMMM" gives the full month name in the current culture, and "dd" pads the
                    // day to two digits, so 5 March 2024 prints as "March 05 2024". No time part
                    // is included.
                    return data.EndDate.ToString("MMMM dd yyyy");
                }
            }
            return string.Empty;
        }
    }
}
