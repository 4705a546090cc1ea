/*
 * Holds the list a page binds to. It starts with one default EnumViewModel entry, and assigning a
 * new list raises a property change for ItemsSource.
 */
namespace com.cyrodor.Access.CyroDor.ViewModels.EnumPage
{
    using com.cyrodor.Access.ViewModels;
    using System.Collections.Generic;

    public class EnumPageViewModel : BaseViewModel
    {
        #region Fields

        private List<EnumViewModel> itemsSource;
        #endregion

        #region Constructors

        public EnumPageViewModel()
        {
            // The list starts with one default item rather than empty.
            this.itemsSource = new List<EnumViewModel>
            {
                new EnumViewModel()
            };
        }

        #endregion

        #region Properties

        public List<EnumViewModel> ItemsSource
        {
            get => this.itemsSource;
            set
            {
                // Only replacing the whole list notifies; adding to or removing from the existing
                // list raises no change here.
                this.itemsSource = value;
                this.NotifyPropertyChanged();
            }
        }
        #endregion
    }
}
