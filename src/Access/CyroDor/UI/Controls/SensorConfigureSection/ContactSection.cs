/*
 * Lets a user pick a primary and a secondary contact for a bound reader from the contacts of the
 * active user's company. The host must call RefreshContactSource, since nothing here reacts to
 * IReader changing. That method loads the contacts, builds picker items and preselects the ones
 * matching the reader's stored IDs. The two selection setters then write the picked IDs back into
 * the reader.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.BL.Managers;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Utils;
using System.ComponentModel;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    using Utils = com.cyrodor.Access.Utils;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactSection : ContentView, INotifyPropertyChanged
    {
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create(nameof(IReader), typeof(Reader), typeof(ContactSection), default(Reader), BindingMode.TwoWay);
        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        IList<Utils.PickerValue> contactValues;
        public IList<Utils.PickerValue> ContactValues
        {
            get { return contactValues; }
            set
            { contactValues = value; OnPropertyChanged(); }
        }

        Utils.PickerValue primaryContactSelected;
        public Utils.PickerValue PrimaryContactSelected
        {
            get { return primaryContactSelected; }
            set
            {
                primaryContactSelected = value;
                // A null selection leaves the reader's ID unchanged but still raises the change. A
                // non-null selection requires IReader to be set, because IReader is dereferenced.
                if (primaryContactSelected != null) IReader.PrimaryContactID = primaryContactSelected.Value;
                OnPropertyChanged();
            }
        }

        Utils.PickerValue secondContactSelected;
        public Utils.PickerValue SecondContactSelected
        {
            get { return secondContactSelected; }
            set
            {
                secondContactSelected = value;
                // Unlike the primary setter, a null selection returns before OnPropertyChanged. No
                // notification is raised for it, and the reader keeps its secondary ID.
                if (secondContactSelected == null) return;
                IReader.SecondaryContactID = secondContactSelected.Value;
                OnPropertyChanged();
            }
        }

        #region Init Interface
        public ContactSection()
        {
            InitializeComponent();
        }
        #endregion
        #region Override
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }
        #endregion

        #region local function

        public async Task RefreshContactSource()
        {
            if (IReader == null) return;
            var activeUser = this.GetActiveUser();

            // Only contacts whose CompanyID matches the active user's are fetched. A null result
            // becomes an empty list, so the picker gets no items rather than null.
            var contacts = await ContactManager.Current.GetAllAsync(arg => arg.CompanyID == activeUser.CompanyID)
                                ?? new List<Contact>();

            // Each item pairs the contact ID with its full name, formatted in first, middle, last
            // order.
            ContactValues = contacts?.Select(sc => new Utils.PickerValue(sc.ID, sc.FullName.ToString("{F} {M} {L}")))?.ToList();
            // FirstOrDefault yields null when the stored ID has no match in this company's
            // contacts. The null-tolerant setters then leave the reader's ID as it is.
            PrimaryContactSelected = ContactValues?.FirstOrDefault(c => c.Value == IReader.PrimaryContactID);
            SecondContactSelected = ContactValues?.FirstOrDefault(c => c.Value == IReader.SecondaryContactID);
        }
        #endregion
    }
}
