/*
 * Wraps a Company as a bindable list row, holding the flags and texts a view shows about whether
 * the account can use that company. Every setter stores the value and raises PropertyChanged with
 * its own property name, even when the value is unchanged, so bound views refresh on each
 * assignment. Setting Company raises no notification, so checkToShowTwoFa must be called after
 * Company is set or replaced for the two-factor flag to follow it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    public sealed class CompanyWithAccount : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Rows start enabled with every notice hidden; roleRequiredText starts empty, and
        /// maxDeviceText and twoFaRequiredText start null until set.
        /// </summary>
        private bool roleRequiredIsVisible = false;
        private string roleRequiredText = string.Empty;
        private bool isEnabled = true;
        private bool isPendingConfirmation = false;
        private bool isAlreadyLoggedIn = false;
        private bool isMaximumDevice = false;
        private string maxDeviceText;
        private bool isShowTwoFaRequired = false;
        private string twoFaRequiredText;

        public Company Company { get; set; }

        public bool RoleRequiredIsVisible
        {
            get => roleRequiredIsVisible;
            set
            {
                roleRequiredIsVisible = value;
                NotifyPropertyChanged();
            }
        }

        public string RoleRequiredText
        {
            get => roleRequiredText;
            set
            {
                roleRequiredText = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsPendingConfirmation
        {
            get => isPendingConfirmation;
            set
            {
                isPendingConfirmation = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsAlreadyLoggedIn
        {
            get => isAlreadyLoggedIn;
            set
            {
                isAlreadyLoggedIn = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Backed by isMaximumDevice; the property and field names differ but hold the same state.
        /// </summary>
        public bool ReachedLimitDevice
        {
            get => isMaximumDevice;
            set
            {
                isMaximumDevice = value;
                NotifyPropertyChanged();
            }
        }

        public string MaxDeviceText
        {
            get => maxDeviceText;
            set
            {
                maxDeviceText = value;
                NotifyPropertyChanged();
            }
        }

        public bool ShowTwoFaRequired
        {
            get => isShowTwoFaRequired;
            set
            {
                isShowTwoFaRequired = value;
                NotifyPropertyChanged();
            }
        }

        public string TwoFaRequiredText
        {
            get => twoFaRequiredText;
            set
            {
                twoFaRequiredText = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Shows the two-factor notice when the company asks for an authentication the sign-in
        /// has not done (AuthenticationRequired is set); such a company cannot be picked here.
        /// </summary>
        public void checkToShowTwoFa()
        {
            // A null Company, or a null or empty AuthenticationRequired, hides the notice; any
            // non-empty value shows it.
            ShowTwoFaRequired = !string.IsNullOrEmpty(Company?.AuthenticationRequired);
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills propertyName with the calling property's name, so setters
            // pass nothing; the event is skipped when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
