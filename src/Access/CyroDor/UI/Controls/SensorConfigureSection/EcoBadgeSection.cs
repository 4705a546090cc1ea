/*
 * Shows the eco badge serial number of a bound reader and exposes a credential list and a list
 * height for its layout to bind to. The IReaderProperty change callback copies the serial from
 * each newly bound reader. CredentialItem is the row type for that list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using A = com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.TranslatorUtils.Resources;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EcoBadgeSection : ContentView, INotifyPropertyChanged
    {
        /// <summary>
        /// The callback fires on every new value, including null. With null, initSectionData
        /// returns without clearing the previous serial.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create(nameof(IReader), typeof(Reader), typeof(EcoBadgeSection), default(Reader), BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((EcoBadgeSection)bindable).initSectionData());
        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        string ecoBadgeSerialNumber;
        public string EcoBadgeSerialNumber
        {
            get { return ecoBadgeSerialNumber; }
            set { ecoBadgeSerialNumber = value; OnPropertyChanged(); }
        }

        private const float CELLHEIGHT = 60f;
        IList<CredentialItem> credentialList;
        public IList<CredentialItem> CredentialList
        {
            get { return credentialList; }
            set
            {
                credentialList = value;
                OnPropertyChanged();
            }
        }

        float listviewHeight;
        public float ListviewHeight
        {
            get => listviewHeight;
            set { listviewHeight = value; OnPropertyChanged(); }
        }

        #region Init Interface
        public EcoBadgeSection()
        {
            // IReader still holds its default null here, so this call returns at once. The serial
            // is filled in later by the property-changed callback.
            this.initSectionData();
            InitializeComponent();
        }
        #endregion

        #region local function

        private void initSectionData()
        {
            if (IReader == null) return;
            EcoBadgeSerialNumber = IReader.EcoBadgeSerialNumber;
        }

        public async Task<bool> ValidData()
        {
          

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Row model for CredentialList. It adds account, identity system and credential number strings
    /// to what BaseIdentity provides.
    /// </summary>
    public class CredentialItem : BaseIdentity
    {
        public string Account { get; set; }
        public string IdentitySystem { get; set; }
        public string CredentialNumber { get; set; }
    }
}
