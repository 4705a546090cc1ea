/*
 * Wraps a single User and raises PropertyChanged when that User is replaced.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    public class UserHolder : INotifyPropertyChanged
    {
        private User user;
        public User User
        {
            get { return user; }
            set
            {
                // Uses object.Equals, so assigning an equal user, or null when the value is
                // already null, raises no notification.
                if (object.Equals(user, value)) return;
                user = value;
                // CallerMemberName fills in "User" as the property name.
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
