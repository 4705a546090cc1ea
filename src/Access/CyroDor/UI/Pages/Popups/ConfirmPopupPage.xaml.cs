/*
 * Implements a confirmation popup on Rg.Plugins.Popup, plus a small bindable row model. Its
 * properties raise PropertyChanged so the popup's XAML can bind titles, labels, visibility flags,
 * a colour and a margin. Button, back and background handlers all go through the isShown gate,
 * remove the page from the popup stack on a background task and then pass a PopupResult to
 * _resultHandler. Accept paths can first await _onConfirmFunc, which may keep the popup open.
 * Static helpers build and push an instance, and two of them turn the result callback into an
 * awaitable Task through a TaskCompletionSource.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using com.cyrodor.Access;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages.Popups
{
    using Color = Xamarin.Forms.Color;

    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class ConfirmPopupPage : PopupPage, INotifyPropertyChanged
    {
        #region PROPERTIES

        /// <summary>
        /// Called after the page has been removed from the popup stack, with this page as sender;
        /// when null, the result is dropped. Show and ShowMessageWithCheckbox assign it.
        /// </summary>
        public EventHandler<PopupResult> _resultHandler { get; set; }

        /// <summary>
        /// Used only by the two accept paths. Returning false keeps the popup open and re-arms
        /// isShown. When null, accepting closes at once.
        /// </summary>
        public Func<PopupResult, Task<bool>> _onConfirmFunc { get; set; }

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                NotifyPropertyChanged();
            }
        }
        private string _message;

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                NotifyPropertyChanged();
            }
        }

        private FormattedString _renderMessage;

        public FormattedString RenderMessage
        {
            get { return _renderMessage; }
            set
            {
                _renderMessage = value;
                NotifyPropertyChanged();
            }
        }

        private string _acceptButton;

        public string AcceptButton
        {
            get { return _acceptButton; }
            set
            {
                _acceptButton = value;
                NotifyPropertyChanged();
            }
        }

        private string _otherAcceptButton;

        public string OtherAcceptButton
        {
            get { return _otherAcceptButton; }
            set
            {
                _otherAcceptButton = value;
                NotifyPropertyChanged();
            }
        }
        
        private string _rejectButton;

        public string RejectButton
        {
            get { return _rejectButton; }
            set
            {
                _rejectButton = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Starts gray; updateTextColorRejectButton replaces it only when given a non-null colour.
        /// </summary>
        private Color _textColorCancelButton = Color.Gray;
        public Color TextColorCancelButton
        {
            get { return _textColorCancelButton; }
            set
            {
                _textColorCancelButton = value;
                NotifyPropertyChanged();
            }
        }

        private bool _IsShowTitle;

        public bool IsShowTitle
        {
            get { return _IsShowTitle; }
            set
            {
                _IsShowTitle = value;
                NotifyPropertyChanged();
            }
        }

        private string _CheckBoxMessage;

        public string CheckBoxMessage
        {
            get { return _CheckBoxMessage; }
            set
            {
                _CheckBoxMessage = value;
                NotifyPropertyChanged();
            }
        }

        private bool _IsShowCheckBox;

        public bool IsShowCheckBox
        {
            get { return _IsShowCheckBox; }
            set
            {
                _IsShowCheckBox = value;
                NotifyPropertyChanged();
            }
        }

        private bool _IsCheckBoxChecked;

        public bool IsCheckBoxChecked
        {
            get { return _IsCheckBoxChecked; }
            set
            {
                _IsCheckBoxChecked = value;
                NotifyPropertyChanged();
            }
        }

        private bool _IsShowRejectButton;

        public bool IsShowRejectButton
        {
            get { return _IsShowRejectButton; }
            set
            {
                _IsShowRejectButton = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// This setter and IsShowOtherAccept's skip the notification when the value is unchanged,
        /// while the other setters notify on every assignment.
        /// </summary>
        private bool isShowClose = false;
        public bool IsShowClose
        {
            get { return isShowClose; }
            set
            {
                if (value == isShowClose)
                {
                    return;
                }
                isShowClose = value;
                NotifyPropertyChanged();
            }
        }

        private bool isShowOtherAccept = false;
        public bool IsShowOtherAccept
        {
            get { return isShowOtherAccept; }
            set
            {
                if (value == isShowOtherAccept)
                {
                    return;
                }
                isShowOtherAccept = value;
                NotifyPropertyChanged();
            }
        }

        private bool isNewStyle = false;

        public bool IsNewStyle
        {
            get { return isNewStyle; }
            set
            {
                isNewStyle = value;
                NotifyPropertyChanged();
            }
        }

        private bool isEnableOther = true;
        public bool IsEnableOther
        {
            get { return isEnableOther; }
            set
            {
                isEnableOther = value;
                NotifyPropertyChanged();
            }
        }
        
        private bool isNewStyleReject = false;

        public bool IsNewStyleReject
        {
            get { return isNewStyleReject; }
            set
            {
                isNewStyleReject = value;
                NotifyPropertyChanged();
            }
        }

        private string imgIcon  = "ic_question_mark.png";
        public string ImgIcon
        {
            get { return imgIcon; }
            set
            {
                imgIcon = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// OnIdiom converts implicitly when the instance is created, giving a uniform 40 on phones
        /// and 220 on tablets. OnAppearing may later replace it with 300.
        /// </summary>
        private Thickness marginPopup = new OnIdiom<Thickness>
        {
            Phone = 40,
            Tablet = 220
        };
        public Thickness MarginPopup
        {
            get { return marginPopup; }
            set
            {
                marginPopup = value;
                NotifyPropertyChanged();
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's property name, so each setter raises the
        /// event for its own property without passing a string.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gate for all close paths. OnAppearing sets it to true, and each handler clears it before
        /// starting background work, so only the first of several quick taps or back presses acts.
        /// OnDisappearing clears it too.
        /// </summary>
        public bool isShown { get; set; } = false;
        /// <summary>
        /// Reports Cancel, but only after RemovePageAsync has finished, so the handler sees the
        /// popup already gone.
        /// </summary>
        protected void OnRejected(object sender, EventArgs e)
        {
            if (!isShown)
            {
                return;
            }

            isShown = false;

            // Task.Run lets the event handler return at once; the result callback is then invoked
            // from that background task.
            Task.Run(async () =>
            {
                await PopupNavigation.Instance.RemovePageAsync(this, true);
                _resultHandler?.Invoke(this, PopupResult.Cancel);
            });
        }

        /// <summary>
        /// Same flow as OnRejected but reports Close; the back button and, when enabled, background
        /// taps also end up here.
        /// </summary>
        protected void OnClose(object sender, EventArgs e)
        {
            if (!isShown)
            {
                return;
            }

            isShown = false;

            Task.Run(async () =>
            {
                await PopupNavigation.Instance.RemovePageAsync(this, true);
                _resultHandler?.Invoke(this, PopupResult.Close);
            });
        }

        /// <summary>
        /// Shared ending for the accept paths: remove the page, then report the given result
        /// (Accept or Other).
        /// </summary>
        private async Task tryPopAndSetResult(PopupResult popupResult)
        {
            isShown = false;
            await PopupNavigation.Instance.RemovePageAsync(this, true);
            _resultHandler?.Invoke(this, popupResult);
        }

        protected void OnAccepted(object sender, EventArgs e)
        {
            doAccepted(PopupResult.Accept);
        }
        
        protected void OnOtherAccepted(object sender, EventArgs e)
        {
            doAccepted(PopupResult.Other);
        }

        /// <summary>
        /// Both accept buttons share this path; like reject and close, isShown is cleared before
        /// the background work starts, so a second tap while the confirm callback is still
        /// running is ignored.
        /// </summary>
        private void doAccepted(PopupResult popupResult)
        {
            if (!isShown)
            {
                return;
            }

            isShown = false;

            Task.Run(async () =>
            {
                // With no confirm callback, accepting behaves like reject or close, only with the
                // chosen result.
                if (_onConfirmFunc == null)
                {
                    await tryPopAndSetResult(popupResult);
                    return;
                }

                // The callback learns which accept button was tapped. Only a true answer closes
                // the page and invokes _resultHandler.
                if (await _onConfirmFunc(popupResult))
                {
                    await tryPopAndSetResult(popupResult);
                }
                else
                {
                    // On false, the popup stays open without reporting a result, and taps are
                    // re-enabled so the user can try again or pick another button.
                    isShown = true;
                }
            });
        }

        /// <summary>
        /// Background taps are off by default; Show and the other static helpers replace this
        /// through closeWhenTouchOutside.
        /// </summary>
        public ConfirmPopupPage()
        {
            InitializeComponent();

            CloseWhenBackgroundIsClicked = false;
            CheckBoxMessage = String.Empty;
            IsCheckBoxChecked = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Tablets in landscape get a wider uniform margin, 300 instead of the idiom default of
            // 220, and it is checked on each appearance.
            if (Device.Idiom == TargetIdiom.Tablet
                && Cyteno.Core.Services.Device.Info.ScreenInformation.Mode == Cyteno.Core.Services.ScreenMode.Landscape)
            {
                MarginPopup = new Thickness(300);
            }

            // Set only once the page is appearing, so button handlers ignore taps that come before
            // this.
            isShown = true;
        }

        protected override void OnDisappearing()
        {
            isShown = false;
            base.OnDisappearing();
        }

        /// <summary>
        /// Returning false means the plugin does not remove the page itself. When enabled, closing
        /// goes through OnClose, so the handler still receives Close.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            if (CloseWhenBackgroundIsClicked)
            {
                OnClose(this, EventArgs.Empty);
            }
            return false;
        }

        /// <summary>
        /// Always returns true to consume the back press; closing goes through OnClose, and its
        /// isShown guard turns repeat presses into no-ops.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            OnClose(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Fire-and-forget: it returns before the push finishes, and the result arrives only
        /// through resultHandler. rejectButton defaults to null.
        /// </summary>
        public static void Show(string title, string message, string acceptButton, string rejectButton = null,
            EventHandler<PopupResult> resultHandler = null, Boolean closeWhenTouchOutside = false)
        {
            ConfirmPopupPage confirmPopupPage = new ConfirmPopupPage
            {
                Title = title,
                Message = message,
                AcceptButton = acceptButton,
                RejectButton = rejectButton,
                _resultHandler = resultHandler,
                CloseWhenBackgroundIsClicked = closeWhenTouchOutside
            };

            Task.Run(async () =>
            {
                await PopupNavigation.Instance.PushAsync(confirmPopupPage, true);
            });
        }

        /// <summary>
        /// Awaitable version of Show. The callback completes the task with the first reported
        /// PopupResult; TrySetResult ignores any later one. The bool comes from
        /// PopupResult.isAccepted.
        /// </summary>
        public static async Task<bool> ShowConfirm(string title, string message, string acceptButton, string rejectButton = null,
            bool closeWhenTouchOutside = false)
        {
            var tcs = new TaskCompletionSource<PopupResult>();
            var resultTask = tcs.Task;
            Show(title, message, acceptButton, rejectButton, (sender, accept) =>
            {
                if (!resultTask.IsCanceled)
                {
                    tcs.TrySetResult(accept);
                }
            }, closeWhenTouchOutside);

            // Completes only when the popup reports a result through its handler, whether by
            // accept, reject or close.
            return (await resultTask).isAccepted();
        }

        /// <summary>
        /// Instance counterpart of the static Show: it pushes this page and, unlike the static
        /// helper, awaits the push.
        /// </summary>
        public async Task Show()
        {
            await Task.Run(async () => await PopupNavigation.Instance.PushAsync(this, true));
        }

        /// <summary>
        /// PopAsync removes whatever popup is on top of the stack. No PopupResult is reported, and
        /// isShown is cleared only through OnDisappearing.
        /// </summary>
        public async Task Hide()
        {
            await Task.Run(async () => await PopupNavigation.Instance.PopAsync(true));
        }

        /// <summary>
        /// The task's bool is the checkbox state at the moment a result is reported, not which
        /// button closed the popup. For example, ticking the box and then pressing reject still
        /// yields true.
        /// </summary>
        public static Task<bool> ShowMessageWithCheckbox(string title, string message, string checkboxMsg, string acceptButton,
            string rejectButton = null, bool closeWhenTouchOutside = false)
        {
            var tcs = new TaskCompletionSource<bool>();
            var resultTask = tcs.Task;

            var confirmPopupPage = new ConfirmPopupPage
            {
                Title = title,
                Message = message,
                CheckBoxMessage = checkboxMsg,
                AcceptButton = acceptButton,
                RejectButton = rejectButton,
                CloseWhenBackgroundIsClicked = closeWhenTouchOutside,

            };
            // Assigned after the initializer because the lambda reads IsCheckBoxChecked from the
            // very instance it belongs to.
            confirmPopupPage._resultHandler = (sender, accept) =>
            {
                if (!resultTask.IsCanceled)
                {
                    //consider as result
                    tcs.TrySetResult(confirmPopupPage.IsCheckBoxChecked); //set result for task.
                }
            };

            // The push is neither awaited nor observed; the method hands back the pending task
            // right away.
            Task.Run(() => { PopupNavigation.Instance.PushAsync(confirmPopupPage, true); });

            return resultTask;
        }

        /// <summary>
        /// A null argument leaves the current reject-button colour as it is.
        /// </summary>
        public void updateTextColorRejectButton(Color? textColor)
        {
            if (textColor != null)
            {
                TextColorCancelButton = (Color)textColor;
            }
        }

    }

    /// <summary>
    /// Bindable row model. ShowTitle and IsNotLast default to true, and every setter raises
    /// PropertyChanged with the property's name.
    /// </summary>
    public sealed class ListViewTile : INotifyPropertyChanged
    {
        private int id;
        private string title;
        private bool showTitle = true;
        private string subtitle;
        private string leadingIcon;
        private bool isNotLast = true;
        private System.Windows.Input.ICommand selectCommand;

        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public bool ShowTitle
        {
            get { return showTitle; }
            set
            {
                showTitle = value;
                OnPropertyChanged(nameof(ShowTitle));
            }
        }

        public string Subtitle
        {
            get { return subtitle; }
            set
            {
                subtitle = value;
                OnPropertyChanged(nameof(Subtitle));
            }
        }

        public string LeadingIcon
        {
            get { return leadingIcon; }
            set
            {
                leadingIcon = value;
                OnPropertyChanged(nameof(LeadingIcon));
            }
        }

        public bool IsNotLast
        {
            get { return isNotLast; }
            set
            {
                isNotLast = value;
                OnPropertyChanged(nameof(IsNotLast));
            }
        }

        public System.Windows.Input.ICommand SelectCommand
        {
            get { return selectCommand; }
            set
            {
                selectCommand = value;
                OnPropertyChanged(nameof(SelectCommand));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Identity depends on Id alone: two tiles with Id 5 but different titles compare equal.
        /// GetHashCode returns Id, so hash-based collections agree with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ListViewTile tile)
            {
                return this.Id == tile.Id;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.Id;
        }

    }
}
