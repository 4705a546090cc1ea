/*
 * Shows a popup action sheet: an optional title, a list of items, a cancel label and bindable
 * commands. A caller waits on Result for the user's choice. Choosing an item or cancelling stores
 * a string in requestResult and then removes the page through PopupNavigation. Removing the page
 * triggers OnDisappearing, which passes that stored string to iTask.SetResult. The string must
 * therefore be stored before the page is removed.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.UI.Pages;
using System.Windows.Input;
using System.Threading.Tasks;

namespace com.cyrodor.Access.CyroDor.UI.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ActionSheetPopupPage : Rg.Plugins.Popup.Pages.PopupPage
	{
        public EventHandler<string> ResultHandler { get; set; }
        /// <summary>
        /// The default is null, so IsHasTitle is false until a title is set.
        /// </summary>
        public static readonly BindableProperty ActionTitleProperty = BindableProperty.Create(propertyName: "ActionTitle",
                                                                              returnType: typeof(string),
                                                                              declaringType: typeof(ActionSheetPopupPage),
                                                                              defaultValue: null,
                                                                              defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);
        public string ActionTitle
        {
            get { return (string)GetValue(ActionTitleProperty); }
            set { SetValue(ActionTitleProperty, value); }
        }


		/// <summary>
		/// Computed on every read from ActionTitle, so both null and an empty string count as
		/// having no title.
		/// </summary>
		public bool IsHasTitle {
			get { return !String.IsNullOrEmpty(ActionTitle); }
		}

        /// <summary>
        /// This label is also the result string when the user cancels, so a caller can compare the
        /// awaited Result with Cancel to detect cancellation.
        /// </summary>
        public static readonly BindableProperty CancelProperty = BindableProperty.Create(propertyName: "Cancel",
                                                                                          returnType: typeof(string),
                                                                                          declaringType: typeof(ActionSheetPopupPage),
                                                                                          defaultValue: null,
                                                                                          defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);

        public string Cancel
        {
            get { return (string)GetValue(CancelProperty); }
            set { SetValue(CancelProperty, value); }
        }

        /// <summary>
        /// The default list is created once for the property, so every page that never sets
        /// ConfigList reads that same instance.
        /// </summary>
        private static readonly BindableProperty ConfigListProperty = BindableProperty.Create(propertyName: "ConfigList",
                                                                              returnType: typeof(IList<ActionSheetPopupPageItem>),
                                                                              declaringType: typeof(ActionSheetPopupPage),
                                                                              defaultValue: new List<ActionSheetPopupPageItem>(),
                                                                              defaultBindingMode: BindingMode.OneWayToSource);
        
        public IList<ActionSheetPopupPageItem> ConfigList
        {
            get { return (IList<ActionSheetPopupPageItem>)GetValue(ConfigListProperty); }
            set { SetValue(ConfigListProperty, value); }
        }

        const float CELLHEIGHT = 60;
        /// <summary>
        /// Starts at the height of one cell, 60.
        /// </summary>
        float listviewHeight = CELLHEIGHT;

        public float ListviewHeight
        {
            get { return listviewHeight; }
            set
            {
                listviewHeight = value;
                // With no argument, the caller's member name "ListviewHeight" is used, so bindings
                // to this plain property refresh.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The default is true, so the call-related option is shown unless a caller turns it off.
        /// </summary>
        public static readonly BindableProperty IsShowCallMeProperty = BindableProperty.Create(propertyName: "IsShowCallMe",
                                                                              returnType: typeof(bool),
                                                                              declaringType: typeof(ActionSheetPopupPage),
                                                                              defaultValue: true,
                                                                              defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);
        public bool IsShowCallMe
        {
            get { return (bool)GetValue(IsShowCallMeProperty); }
            set { SetValue(IsShowCallMeProperty, value); }
        }

        public static readonly BindableProperty CancelCommandProperty = BindableProperty.Create(propertyName: "CancelCommand",
                                                                              returnType: typeof(ICommand),
                                                                              declaringType: typeof(ActionSheetPopupPage),
                                                                              defaultValue: null,
                                                                              defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);
        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }
        public static readonly BindableProperty ResendCommandProperty = BindableProperty.Create(propertyName: "ResendCommand",
                                                                              returnType: typeof(ICommand),
                                                                              declaringType: typeof(ActionSheetPopupPage),
                                                                              defaultValue: null,
                                                                              defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);
        public ICommand ResendCommand
        {
            get { return (ICommand)GetValue(ResendCommandProperty); }
            set { SetValue(ResendCommandProperty, value); }
        }
        public static readonly BindableProperty MakeCallCommandProperty = BindableProperty.Create(propertyName: "MakeCallCommand",
                                                                              returnType: typeof(ICommand),
                                                                              declaringType: typeof(ActionSheetPopupPage),
                                                                              defaultValue: null,
                                                                              defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);
        public ICommand MakeCallCommand
        {
            get { return (ICommand)GetValue(MakeCallCommandProperty); }
            set { SetValue(MakeCallCommandProperty, value); }
        }

        /// <summary>
        /// Marshals to the main thread, records the item's DisplayText, then removes this popup;
        /// the removal is what completes Result through OnDisappearing.
        /// </summary>
        void selectResult(ActionSheetPopupPageItem item)
        {
            Device.InvokeOnMainThreadAsync(async () => {
                // Must run before RemovePageAsync, because removal raises OnDisappearing, which
                // reads requestResult.
                requestResult = item.DisplayText;
                await PopupNavigation.Instance.RemovePageAsync(this);
            });
        }

        /// <summary>
        /// Receives the final string in OnDisappearing; Result exposes its Result for callers to
        /// await.
        /// </summary>
        TaskPage<String> iTask;
        /// <summary>
        /// Stays null unless an item or cancel is chosen, so closing the popup any other way hands
        /// null to SetResult.
        /// </summary>
        string requestResult = null;
        
        public Task<String> Result => iTask.Result;
        void SetResult(string value)
            => iTask.SetResult(value);

		/// <summary>
		/// Runs for every way the popup leaves the screen, so the waiting caller always receives
		/// whatever requestResult holds at that moment.
		/// </summary>
		protected override void OnDisappearing()
		{
            SetResult(requestResult);
            base.OnDisappearing();
		}

        /// <summary>
        /// The model is cast with as, so a model that is not an ActionSheetPopupPageItem arrives as
        /// null, and reading DisplayText on it throws inside the main-thread delegate.
        /// </summary>
        void OnItemSelected(object model)
        {
            selectResult(model as ActionSheetPopupPageItem);
        }

        /// <summary>
        /// Same flow as selectResult, but the result is the Cancel label instead of an item's text.
        /// </summary>
        void OnCancelSelected(object model)
        {
            Device.InvokeOnMainThreadAsync(async () => {
                requestResult = Cancel;
                await PopupNavigation.Instance.RemovePageAsync(this);
            });
        }

        /// <summary>
        /// Unlike OnCancelSelected, this runs on the caller's thread and can be awaited until the
        /// popup is removed.
        /// </summary>
        async Task CancelAsync()
        {
            requestResult = Cancel;
            await PopupNavigation.Instance.RemovePageAsync(this);
        }
	}

   

    /// <summary>
    /// Maps a PopupResult to a yes-or-no acceptance; the action sheet above produces strings, not
    /// PopupResult values.
    /// </summary>
    public static class PopupResultExtension
    {
        /// <summary>
        /// Other counts as accepted alongside Accept; any other value, such as a cancel, does not.
        /// </summary>
        public static bool isAccepted(this PopupResult popupResult) => popupResult == PopupResult.Accept || popupResult == PopupResult.Other;
    }
}
