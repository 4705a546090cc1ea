/*
 * Shows a full-screen popup that offers to resend a one-time code by SMS, by email or through a
 * call, and reports the option picked as a RequestResult. Bindable properties let a parent page
 * set the button titles, switch individual options off and feed three countdown values. Each tap
 * and each countdown change runs on the main thread, stores a choice in requestResult and, in most
 * cases, pops the popup through the Rg.Plugins.Popup navigation instance. When the page
 * disappears, OnDisappearing passes the stored choice to a TaskPage, whose task is exposed as
 * Result for callers to await. If ResultHandler is set, the resend buttons notify it instead of
 * closing the popup, so the caller must close the popup for Result to complete.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Rg.Plugins.Popup.Services.PopupNavigation;


namespace com.cyrodor.Access.CyroDor.UI.Pages.Popups
{
    public partial class ActionSheetForgetOtpPopupPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Completes Result once the popup disappears, so callers can await the option the user
        /// chose.
        /// </summary>
        private readonly TaskPage<RequestResult> iTask;

        /// <summary>
        /// Optional callback for the SMS, email and call buttons. When it is set, it receives the
        /// choice with the popup as sender and the popup is left open. Cancel and the three
        /// countdown properties ignore it and close the popup directly.
        /// </summary>
        public EventHandler<RequestResult> ResultHandler { get; set; }

        /// <summary>
        /// Starts as RequestResult's default value. Each button sets it before the popup closes,
        /// and OnDisappearing reports whatever value it holds at that moment.
        /// </summary>
        private RequestResult requestResult;

        /// <summary>
        /// Defaults to the translated resend-by-SMS text until a binding or assignment replaces it.
        /// Because TwoWay is the default mode, a binding written without a mode also pushes changes
        /// made on this page back to its source.
        /// </summary>
        public static readonly BindableProperty TitleForSmsButtonProperty = BindableProperty.Create("TitleForSmsButton", typeof(string), typeof(ActionSheetForgetOtpPopupPage), TranslationData.RESEND_VIA_SMS, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Same as the SMS title, with the translated resend-by-email text as its default.
        /// </summary>
        public static readonly BindableProperty TitleForEmailButtonProperty = BindableProperty.Create("TitleForEmailButton", typeof(string), typeof(ActionSheetForgetOtpPopupPage), TranslationData.RESEND_VIA_EMAIL, defaultBindingMode: BindingMode.TwoWay);

        public string TitleForSmsButton
        {
            get { return (string)GetValue(TitleForSmsButtonProperty); }
            set { SetValue(TitleForSmsButtonProperty, value); }
        }

        public string TitleForEmailButton
        {
            get { return (string)GetValue(TitleForEmailButtonProperty); }
            set { SetValue(TitleForEmailButtonProperty, value); }
        }

        /// <summary>
        /// Defaults to true, like the other three IsShow flags, so a parent that never sets any of
        /// them leaves all four on.
        /// </summary>
        public static readonly BindableProperty IsShowCallMeProperty = BindableProperty.Create("IsShowCallMe", typeof(bool), typeof(ActionSheetForgetOtpPopupPage), defaultValue: true, defaultBindingMode: BindingMode.TwoWay);

        public bool IsShowCallMe
        {
            get { return (bool)GetValue(IsShowCallMeProperty); }
            set { SetValue(IsShowCallMeProperty, value); }
        }

        public static readonly BindableProperty IsShowEmailProperty = BindableProperty.Create("IsShowEmail", typeof(bool), typeof(ActionSheetForgetOtpPopupPage), defaultValue: true, defaultBindingMode: BindingMode.TwoWay);

        public bool IsShowEmail
        {
            get { return (bool)GetValue(IsShowEmailProperty); }
            set { SetValue(IsShowEmailProperty, value); }
        }

        public static readonly BindableProperty IsShowEmailLineProperty = BindableProperty.Create("IsShowEmailLine", typeof(bool), typeof(ActionSheetForgetOtpPopupPage), defaultValue: true, defaultBindingMode: BindingMode.TwoWay);

        public bool IsShowEmailLine
        {
            get { return (bool)GetValue(IsShowEmailLineProperty); }
            set { SetValue(IsShowEmailLineProperty, value); }
        }

        public static readonly BindableProperty IsShowSmsProperty = BindableProperty.Create("IsShowSms", typeof(bool), typeof(ActionSheetForgetOtpPopupPage), defaultValue: true, defaultBindingMode: BindingMode.TwoWay);

        public bool IsShowSms
        {
            get { return (bool)GetValue(IsShowSmsProperty); }
            set { SetValue(IsShowSmsProperty, value); }
        }

        /// <summary>
        /// The four command properties have no default value. The constructor fills each one with
        /// its own Command. A parent that binds or assigns one replaces that behavior, including
        /// the choice it would have stored in requestResult.
        /// </summary>
        public static readonly BindableProperty CancelCommandProperty = BindableProperty.Create("CancelCommand", typeof(ICommand), typeof(ActionSheetForgetOtpPopupPage), defaultBindingMode: BindingMode.TwoWay);

        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }

        public static readonly BindableProperty ResendCommandProperty = BindableProperty.Create("ResendCommand", typeof(ICommand), typeof(ActionSheetForgetOtpPopupPage), defaultBindingMode: BindingMode.TwoWay);

        public ICommand ResendCommand
        {
            get { return (ICommand)GetValue(ResendCommandProperty); }
            set { SetValue(ResendCommandProperty, value); }
        }

        /// <summary>
        /// Any change to this value, whatever the new text is, closes the popup and reports None.
        /// The new value itself is never read.
        /// </summary>
        public static readonly BindableProperty ResendCountDownNumberProperty = BindableProperty.Create("ResendCountDownNumber",
                                                                    typeof(string),
                                                                    typeof(ActionSheetForgetOtpPopupPage),
                                                                    propertyChanged: (bindable, oldVal, newval) =>
                                                                    {
                                                                        var entry = (ActionSheetForgetOtpPopupPage)bindable;
                                                                        var newString = (string)newval;
                                                                        // The pop is sent to the main thread because a bound
                                                                        // value may change from a background thread.
                                                                        Device.BeginInvokeOnMainThread(async () =>
                                                                        {
                                                                            entry.requestResult = RequestResult.None;
                                                                            // Storing None before popping means Result reports
                                                                            // None even if a button had stored another choice
                                                                            // earlier.
                                                                            await Instance.PopAsync(entry, true);
                                                                        });
                                                                    });

        /// <summary>
        /// Setting this from code also goes through SetValue, so it closes the popup in the same
        /// way a bound update does.
        /// </summary>
        public string ResendCountDownNumber
        {
            get { return (string)GetValue(ResendCountDownNumberProperty); }
            set { SetValue(ResendCountDownNumberProperty, value); }
        }

        public static readonly BindableProperty ResendEmailCommandProperty = BindableProperty.Create("ResendEmailCommand", typeof(ICommand), typeof(ActionSheetForgetOtpPopupPage), defaultBindingMode: BindingMode.TwoWay);

        public ICommand ResendEmailCommand
        {
            get { return (ICommand)GetValue(ResendEmailCommandProperty); }
            set { SetValue(ResendEmailCommandProperty, value); }
        }

        /// <summary>
        /// Like the SMS countdown, any change closes the popup with None, whatever the new value
        /// is.
        /// </summary>
        public static readonly BindableProperty ResendCountDownEmailProperty = BindableProperty.Create("ResendCountDownEmail",
                                                                    typeof(string),
                                                                    typeof(ActionSheetForgetOtpPopupPage),
                                                                    propertyChanged: (bindable, oldVal, newval) =>
                                                                    {
                                                                        var entry = (ActionSheetForgetOtpPopupPage)bindable;
                                                                        var newString = (string)newval;
                                                                        Device.BeginInvokeOnMainThread(async () =>
                                                                        {
                                                                            // Same deferred close as the SMS countdown. It runs
                                                                            // even when ResultHandler is set and the popup is
                                                                            // being kept open for the handler.
                                                                            entry.requestResult = RequestResult.None;
                                                                            await Instance.PopAsync(entry, true);
                                                                        });
                                                                    });

        public string ResendCountDownEmail
        {
            get { return (string)GetValue(ResendCountDownEmailProperty); }
            set { SetValue(ResendCountDownEmailProperty, value); }
        }

        public static readonly BindableProperty MakeCallCommandProperty = BindableProperty.Create("MakeCallCommand", typeof(ICommand), typeof(ActionSheetForgetOtpPopupPage), defaultBindingMode: BindingMode.TwoWay);

        public ICommand MakeCallCommand
        {
            get { return (ICommand)GetValue(MakeCallCommandProperty); }
            set { SetValue(MakeCallCommandProperty, value); }
        }

        /// <summary>
        /// Any change to the call countdown closes the popup with None, whatever the new value is.
        /// </summary>
        public static readonly BindableProperty MakeCallCountDownNumberProperty = BindableProperty.Create("MakeCallCountDownNumber",
                                                                    typeof(string),
                                                                    typeof(ActionSheetForgetOtpPopupPage),
                                                                    propertyChanged: (bindable, oldVal, newval) =>
                                                                    {
                                                                        var entry = (ActionSheetForgetOtpPopupPage)bindable;
                                                                        var isvalidated = (string)newval;
                                                                        Device.BeginInvokeOnMainThread(async () =>
                                                                        {
                                                                            // Example: if a parent updates this value from 30 to
                                                                            // 29, a pop is queued on the main thread, and Result
                                                                            // completes with None once the page disappears.
                                                                            entry.requestResult = RequestResult.None;
                                                                            await Instance.PopAsync(entry, true);
                                                                        });
                                                                    });

        public string MakeCallCountDownNumber
        {
            get
            {
                return (string)GetValue(MakeCallCountDownNumberProperty);
            }
            set
            {
                SetValue(MakeCallCountDownNumberProperty, value);
            }
        }



        /// <summary>
        /// Builds the four default commands, loads the layout, creates the result task and makes
        /// the popup fill the screen. Each command ignores its parameter and defers its work with
        /// BeginInvokeOnMainThread, so requestResult is always changed on the main thread.
        /// </summary>
        public ActionSheetForgetOtpPopupPage()
        {
            // Cancel always closes the popup and reports None.
            CancelCommand = new Command((unused) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Overwrites any choice stored earlier. So if a resend tap is handled by
                    // ResultHandler and the user then presses Cancel, Result still completes with
                    // None.
                    requestResult = RequestResult.None;
                    await Instance.PopAsync(this, true);
                });
            });
            // The three resend buttons follow the same rule. If ResultHandler is set, it receives
            // the choice and the popup stays open, so the handler owns closing it; with no
            // handler, the popup closes and the choice is delivered through Result.
            ResendCommand = new Command((unused) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // This button reports Sms.
                    requestResult = RequestResult.Sms;

                    // Example: with a handler set, a tap stores Sms and calls the handler. If the
                    // handler later pops the popup, OnDisappearing completes Result with Sms. A
                    // second tap before then calls the handler again.
                    if (ResultHandler != null)
                    {
                        ResultHandler(this, requestResult);
                    }
                    else
                    {
                        // Popping the page leads to OnDisappearing, which completes Result with
                        // Sms.
                        await Instance.PopAsync(this, true);
                    }
                });
            });
            MakeCallCommand = new Command((unused) =>
            {
                Device.BeginInvokeOnMainThread(async () =>

                {

                    // This button reports Call.
                    requestResult = RequestResult.Call;
                    // Same rule as the SMS button, but it stores Call. A later tap on another
                    // option replaces this choice before the popup closes.
                    if (ResultHandler != null)
                    {
                        ResultHandler(this, requestResult);
                    }
                    else
                    {
                        await Instance.PopAsync(this, true);
                    }

                });

            });
            ResendEmailCommand = new Command((unused) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // This button reports Email.
                    requestResult = RequestResult.Email;
                    // Same rule again, storing Email. Whichever button was tapped last decides
                    // what Result reports when the handler finally closes the popup.
                    if (ResultHandler != null)
                    {
                        ResultHandler(this, requestResult);
                    }
                    else
                    {
                        await Instance.PopAsync(this, true);
                    }
                });
            });
            InitializeComponent();
            // Each popup instance creates its own TaskPage, and Result exposes that object's task.
            iTask = new TaskPage<RequestResult>();

            //Make background not clickable
            BackgroundInputTransparent = false;
            //Make padding full screen
            Padding = new Thickness(0, 0, 0, 0);
        }

        /// <summary>
        /// Resolves after the popup disappears. If a ResultHandler is used and the handler never
        /// closes the popup, this task never completes.
        /// </summary>
        public Task<RequestResult> Result => iTask.Result;

        /// <summary>
        /// Only OnDisappearing calls this, and it forwards the value to the TaskPage unchanged.
        /// </summary>
        private void SetResult(RequestResult value)
        {
            iTask.SetResult(value);
        }

        /// <summary>
        /// Every way of closing the popup ends here, so Result always gets completed with the last
        /// value recorded in requestResult.
        /// </summary>
        protected override void OnDisappearing()
        {
            // Completing the task here means awaiters resume when the page leaves, not when a
            // button is tapped. A choice sent to ResultHandler reaches Result only after the
            // handler closes the popup.
            SetResult(requestResult);
            base.OnDisappearing();
        }
    }

    /// <summary>
    /// A single action-sheet row. Both setters raise change notification so a bound cell updates
    /// when the text or command is replaced.
    /// </summary>
    public class ActionSheetPopupPageItem : BaseIdentity
    {
        /// <summary>
        /// Backing field for DisplayText. The setter stores any value, null included, and raises
        /// the notification even when the text has not changed.
        /// </summary>
        string displayText;
        public string DisplayText
        {
            get { return displayText; }
            set
            {
                displayText = value;
                OnPropertyChanged(nameof(DisplayText));
            }
        }

        /// <summary>
        /// Same pattern for the command. The item only holds it and passes on the change
        /// notification; nothing in this class executes it.
        /// </summary>
        ICommand selectCommand;
        public ICommand SelectCommand
        {
            get { return selectCommand; }
            set
            {
                selectCommand = value;
                OnPropertyChanged(nameof(SelectCommand));
            }
        }
    }
}
