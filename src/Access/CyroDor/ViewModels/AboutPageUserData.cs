/*
 * Collection of User rows for an about page, where each row gets commands that forward to
 * page-wide license and privacy handlers. Each constructor stores the users and then gives every
 * user this instance's two forwarding commands. LoadUsers also replaces the shared static list of
 * policies. Because the handlers and the policies are static, whatever was set last applies to
 * every instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.CyroDor.ViewModels
{
    public class AboutPageUserData : ObservableCollection<User>
    {
        private string headerTitle;
        /// <summary>
        /// Static handlers shared by all instances; rows reach them only through the forwarding
        /// commands below.
        /// </summary>
        public static ICommand ShowLicensePage { get; set; }
        public static ICommand ShowPrivacyPage { get; set; }
        /// <summary>
        /// Looks up the static handler each time it executes, so the handler can be set after the
        /// rows are built; while it is null, executing does nothing.
        /// </summary>
        public ICommand showLicensePage { get; } = new Command((model) =>
        {
            ShowLicensePage?.Execute(model);
        });
        public ICommand showPrivacyPage { get; } = new Command((model) =>
        {
            ShowPrivacyPage?.Execute(model);
        });
        /// <summary>
        /// UserList must be assigned before assignCommand, which enumerates it.
        /// </summary>
        public AboutPageUserData(IList<User> users) : base(users)
        {
            UserList = users;
            assignCommand();
        }

        public AboutPageUserData(IEnumerable<User> users) : base(users)
        {
            UserList = users;
            assignCommand();
        }

        public string HeaderTitle {
            get {
                return headerTitle;
            }
            set {
                headerTitle = value;
            }
        }

        IEnumerable _userList;

        public IEnumerable UserList
        {
            get
            {
                return _userList;
            }
            set
            {
                _userList = value;
            }
        }

        void assignCommand()
        {
            // The foreach casts each element to User because UserList is typed as a non-generic
            // IEnumerable.
            foreach (User item in UserList)
            {
                item.ShowLicensePage = showLicensePage;
                item.ShowPrivacyPage = showPrivacyPage;
            }
        }
        /// <summary>
        /// The privacy policies shown with the users (set by LoadUsers).
        /// </summary>
        public static IList<PrivacyPolicy> Policies { get; private set; } = new List<PrivacyPolicy>();

        /// <summary>
        /// Builds the rows for the users (each user gets the row commands) and keeps the policies
        /// shown with them (AboutPageViewModel's refresh).
        /// </summary>
        public static AboutPageUserData LoadUsers(IList<User> users, IEnumerable<PrivacyPolicy> policies)
        {
            // Copies the policies into a new list, using an empty list for null, and overwrites
            // the value seen by every instance.
            Policies = policies == null ? new List<PrivacyPolicy>() : new List<PrivacyPolicy>(policies);
            return new AboutPageUserData(users);
        }
    }
}
