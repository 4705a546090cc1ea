/*
 * Provides a modal page where the user ticks several enum values and confirms them with Done.
 * Checks are collected in a private working list, and they reach the bindable SelectedEnum only
 * when Done is pressed. DoneCommand then runs with DoneCommandParameter. The page depends on its
 * BindingContext being an EnumPageViewModel: that assignment supplies the viewModel that the
 * property-change handler fills with ItemsSource and updates check states on. Back and Cancel both
 * pop the modal page without writing the working list back.
 */
using System.Collections.Generic;
using System.Windows.Input;
using com.cyrodor.Access.CyroDor.ViewModels.EnumPage;
using com.cyrodor.Access.CyroDor.ViewModels.EnumPage.ActionCommands;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    public partial class EnumPage : ContentPage, IEnumPageAction
    {
        string pageTitle;
        public static readonly BindableProperty SelectedEnumProperty = BindableProperty.Create(
            nameof(SelectedEnum), typeof(List<object>), typeof(EnumPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(List<EnumViewModel>), typeof(EnumPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty DoneCommandProperty = BindableProperty.Create(
            nameof(DoneCommand), typeof(ICommand), typeof(EnumPage), null, BindingMode.TwoWay);

        public static readonly BindableProperty DoneCommandParameterProperty = BindableProperty.Create(
            nameof(DoneCommandParameter), typeof(object), typeof(EnumPage), null, BindingMode.TwoWay);

        /// <summary>
        /// A new Command is created on each read, and it routes ProcessBack through Events.Bound.
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return new Command(() =>
                    Events.Bound(ProcessBack, null, null, true).Invoke(backLabel, null));
            }
        }

        public ICommand HeaderDoneCommand
        {
            get
            {
                return new Command(ProcessDone);
            }
        }

        /// <summary>
        /// Working copy of the ticked values, separate from SelectedEnum so that changes can be
        /// dropped on Back or Cancel.
        /// </summary>
        private List<object> checkedEnum = new List<object>();

        private EnumPageViewModel viewModel;

        public string PageTitle
        {
            get { return pageTitle; }
            set
            {
                pageTitle = value;
                OnPropertyChanged(nameof(this.PageTitle));
            }
        }

        public List<object> SelectedEnum
        {
            get { return (List<object>)GetValue(SelectedEnumProperty); }
            set { SetValue(SelectedEnumProperty, value); }
        }

        public List<EnumViewModel> ItemsSource
        {
            get { return (List<EnumViewModel>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public ICommand DoneCommand
        {
            get
            {
                return (ICommand)GetValue(DoneCommandProperty);
            }
            set
            {
                SetValue(DoneCommandProperty, value);
            }
        }

        public object DoneCommandParameter
        {
            get
            {
                return GetValue(DoneCommandParameterProperty);
            }
            set
            {
                SetValue(DoneCommandParameterProperty, value);
            }
        }
        /// <summary>
        /// Assigned once in the constructor, and it forwards its parameter, cast to EnumViewModel,
        /// to CheckedAction.
        /// </summary>
        public ICommand CheckedCommand { get; private set; }

        public EnumPage()
        {
            this.InitializeComponent();
            CheckedCommand = new Xamarin.Forms.Command((model) =>
            {
                CheckedAction((EnumViewModel)model);
            });
        }

        private async System.Threading.Tasks.Task ProcessBack(object sender, System.EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // The ItemsSource branch needs viewModel, which is only assigned in
            // OnBindingContextChanged, so the binding context must be set before these bindable
            // properties change.
            if (propertyName == ItemsSourceProperty.PropertyName)
            {
                viewModel.ItemsSource = ItemsSource;
            }
            else if (propertyName == SelectedEnumProperty.PropertyName)
            {
                // Example: if SelectedEnum is [A, C] and the items are A, B and C, then A and C
                // are checked, B is unchecked, and checkedEnum becomes a fresh copy [A, C].
                viewModel.ItemsSource?.ForEach(obj =>
                {
                    obj.IsChecked = SelectedEnum.Contains(obj.EnumValue);
                });

                this.checkedEnum = new List<object>(SelectedEnum);
            }
        }

        /// <summary>
        /// Reads IsChecked as it stands when called. Unchecking C in [A, C] removes its first
        /// occurrence and leaves [A], and removing a value that is not present changes nothing.
        /// </summary>
        public void CheckedAction(EnumViewModel model)
        {
            if (model.IsChecked)
            {
                this.checkedEnum.Add(model.EnumValue);
            }
            else
            {
                this.checkedEnum.Remove(model.EnumValue);
            }
        }

        private void ProcessDone(object sender)
        {
            // A new list is assigned so the bindable property sees a different instance and raises
            // the change. That change re-enters OnPropertyChanged, which re-syncs the check states
            // and checkedEnum.
            SelectedEnum = new List<object>(checkedEnum);
            DoneCommand?.Execute(DoneCommandParameter);
        }
        /// <summary>
        /// The pop is not awaited. checkedEnum is left as it is, so SelectedEnum keeps its last
        /// confirmed value.
        /// </summary>
        public void CancelClicked(object sender, System.EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is EnumPageViewModel)
            {
                // The page title is set only when the context is this view model type.
                viewModel = (EnumPageViewModel)BindingContext;

                PageTitle = TranslationData.MOTION_TYPE;
            }
        }
    }
}
