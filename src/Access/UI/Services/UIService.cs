/*
 * Builds the app's controls (pickers, picker cells, buttons, popup buttons, the reopen-door
 * picker) and drives on-screen feedback: toasts, loading overlays, confirm dialogs, a
 * configuration progress bar, an upgrade-failure screen and modal pages for password, passcode,
 * activation and two-factor flows. Many members simply forward to ReaderBLEManager, Toast,
 * Loading, UIApplication or page classes. All picker builders go through one private CreatePicker,
 * which marks the current entry, and then hook a change handler that lets the caller's callback
 * overrule the user's choice. Modal flows push a page, await its Result task and pop it only on
 * some outcomes. Passcode choices end up written back into the shared Configuration object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.BL.Managers.SensorConfiguration;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.BL.Services;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.HelperUtils;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.CyroDor.UI.Pages;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Controls;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Pages.Passcode;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Cyteno.Core.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using AppDevice = Cyteno.Core.Services.Device;
using AppPackage = Cyteno.Core.Services.AppPackage;
using Log = Cyteno.Core.Services.Log;
using PickerTextAligment = Draritia.Core.UI.Controls.PickerTextAligment;
using BoundProperty = AccessUtilities.IExceptionListener;
using DataNotificationType = Platform.BaseNotify;
using Configuration = com.cyrodor.Access.Models.Configuration;
using Passcode = com.cyrodor.Access.UI.Pages.Passcode.Response;
using ErrorReporter = Platform.CrashReporter;

namespace com.cyrodor.Access.UI.Services
{
    using UI = Draritia.Core.UI.Utils.UI;

    public partial class UIService : IUIService
    {
        #region change password
        /// <summary>
        /// Shows the forgot-password page as a modal and completes with whatever User that page's
        /// Result task yields, so the caller waits until the page finishes its own flow.
        /// </summary>
        public virtual async Task<User> ChangePassword(INavigation navigation, string newPasscode, Company company, PasswordChangeType passwordChangeType = PasswordChangeType.Normal, bool userCancledPasswordChange = false)
        {
            // The third constructor argument is passed as null. The remaining arguments are
            // forwarded unchanged, so any choice between a normal and another password change is
            // made by the page.
            var forgetPage = new ForgetPasswordPage(newPasscode, company, null, passwordChangeType, userCancledPasswordChange);
            // The push is marshalled to the main thread so callers on background threads can still
            // open the page. The await covers only the navigation, not the user's input.
            await MainThread.InvokeOnMainThreadAsync(() => navigation.PushModalAsync(forgetPage));
            // Completes only when the page completes its Result task, which may be long after the
            // modal appeared.
            return await forgetPage.Result;
        }
        #endregion

        #region create control
        /// <summary>
        /// Builds the picker source list and the picker itself, and hands the built list back
        /// through the out parameter. The public wrappers use that list later to find the entry
        /// that matches a value returned by their callback.
        /// </summary>
        private static GenericSelectedPicker<PickerValue> CreatePicker(string placeholder, IDictionary<long, string> dictionary, long currentValue, out IList<PickerValue> precessedSourceList, bool defaulSelected = true, string resourcesId = "", PickerTextAligment textAligment = PickerTextAligment.Right, string automationId = "")
        {
            // One PickerValue per dictionary entry, in dictionary enumeration order, which is the
            // order the picker shows.
            IList<PickerValue> sourceList = new List<PickerValue>();
            // With defaulSelected, an unknown current value falls back to key 0. Example: keys {1,
            // 2} with currentValue 5 give 0, so no entry is marked unless the dictionary also
            // holds key 0.
            if (defaulSelected)
            {
                // When defaulSelected is false the value is kept as given, so an unknown value
                // simply leaves every entry unmarked.
                currentValue = dictionary.ContainsKey(currentValue) ? currentValue : 0L;
            }
            foreach (var entry in dictionary)
            {
                // Each entry's third argument is true only where its key equals the (possibly
                // reset) current value, so at most one entry starts selected.
                sourceList.Add(new PickerValue(entry.Key, entry.Value, currentValue == entry.Key));
            }
            // The same list instance goes to the picker and to the caller, which lets the wrappers
            // pass entries from it back to SetSourceSelected.
            precessedSourceList = sourceList;
            var picker = UI.Picker<GenericSelectedPicker<PickerValue>>(placeholder, resourcesId, automationId: automationId);
            picker.TextAligment = textAligment;
            // Descriptions are treated as translation keys and shown through Translator.Translate,
            // unlike the reopen-door picker, whose labels are already formatted text.
            picker.SetSources(sourceList, f => Translator.Translate(f.Description));
            return picker;
        }
        /// <summary>
        /// Public long-keyed picker. After the user picks an entry, the callback receives its key
        /// and returns either int.MinValue, meaning keep the user's pick, or a key the picker
        /// should show instead.
        /// </summary>
        public object CreatePicker(string placeholder, IDictionary<long, string> dictionary, long currentValue, Func<long, Task<long>> selectedIndexChanged, BoundProperty bound = null, bool defaulSelected = true, string resourcesId = "", int textAligment = 1, string automationId = "")
        {
            // The int textAligment is cast straight to PickerTextAligment, so callers must pass a
            // value that exists in that enum.
            var picker = CreatePicker(placeholder, dictionary, currentValue, out var precessedSourceList,
                defaulSelected, resourcesId, (PickerTextAligment)textAligment, automationId);

            // Captured flag shared by every run of the handler. It stops the handler from reacting
            // to the selection change it makes itself a few lines below.
            var ignorePickerEventChange = false;
            // Events.BoundSync wraps the async lambda together with the optional bound listener.
            // The handler itself is subscribed only once, for the life of the picker.
            picker.SelectedIndexChanged += Events.BoundSync(async (s, e) =>
            {
                // This run was caused by the handler's own SetSourceSelected call. The flag is
                // cleared and the event is swallowed, so the callback is not called a second time.
                if (ignorePickerEventChange)
                {
                    ignorePickerEventChange = false;
                    return;
                }
                // Reads the key the user just picked. An event raised with no selected entry would
                // fail on .Value here.
                var idSelectedChange = await selectedIndexChanged(picker.GetSourceSelected().Value);
                // int.MinValue, compared as a long here, means the callback accepts the user's
                // choice. Any other value means show that key instead. Example: user picks 3,
                // callback returns 1, so entry 1 is re-selected and the next event is ignored.
                if (idSelectedChange != int.MinValue)
                {
                    // The flag is set before the selection changes, because SetSourceSelected
                    // raises SelectedIndexChanged again.
                    ignorePickerEventChange = true;
                    // FirstOrDefault gives null when the returned key is not in the list, and that
                    // null is passed to SetSourceSelected as is.
                    var sourceSelected = precessedSourceList.Where(x => x.Value == idSelectedChange).FirstOrDefault();
                    picker.SetSourceSelected(sourceSelected);
                }
            }, bound);

            return picker;
        }

        /// <summary>
        /// Turns configuration progress events into the title and percentage of a LoadingPopupPage.
        /// Events from any other sender are ignored. Each distinct state moves the bar forward by
        /// one step's share, split further when a step repeats for several data items.
        /// </summary>
        public void OnConfigStateHandle(object sender, PelririoConfigContext context)
        {
            if (sender is LoadingPopupPage loadingPage)
            {
                var state = context.state;
                var configType = context.type;
                // Looks up the script step for this configuration type and state. It may be null,
                // which is why every step member below is read through null checks.
                var step = ReaderConfigScript.GetStep(configType, state);
                string title = string.Empty;
                // Connecting always restarts the bar at zero, both here and again in the
                // percentage branch below.
                if (state == ConfigState.Connect)
                {
                    title = TranslationData.CONFIG_CONNECTING;
                    loadingPage.PercentComplete = 0;
                }
                else if (state == ConfigState.WritePushToOpen && step?.ReaderConfig != null && step.ReaderConfig.IsIotUsbSensorG4())
                {
                    // Only the push-to-open write on a G4 USB IoT sensor gets the authenticate
                    // wording. Every other state takes the step's own name as its title.
                    title = TranslationData.CONFIG_WRITE_PUSH_TO_AUTHENTICATE;
                }
                else
                {
                    title = step?.Name;
                }

                // With no title (no step and not Connect), neither the percentage nor the title is
                // touched, so such events leave the popup as it is.
                if (!string.IsNullOrEmpty(title))
                {
                    int dataLength = 0;
                    if (step != null)
                    {
                        // RuntineDataLength is read as the number of sub-updates a step can send.
                        // Values of 0 or 1 mean the whole step counts as one increment.
                        dataLength = step.RuntineDataLength;
                    }
                    double percentStep = 0;
                    int stepCount = ReaderConfigScript.GetStepCount(configType);
                    // A state change means a new step. The state is stored as an int key so
                    // repeated events for the same step can be told apart.
                    if (loadingPage.CurrentActionStateKey != (int)state)
                    {
                        loadingPage.CurrentActionStateKey = (int)state;
                        // Example: 5 steps with a data length of 4 give 100/5 = 20, then 20/4 = 5
                        // percent for the first event of the step.
                        percentStep = 100d / stepCount;
                        if (dataLength > 1)
                        {
                            percentStep /= dataLength;
                        }
                    }
                    else if (dataLength > 1)
                    {
                        // Later events for the same step add the same slice again, 5 percent in
                        // the example, so 4 events fill that step's 20 percent. With a data length
                        // of 1, repeats add 0.
                        percentStep = 100d / stepCount / dataLength;
                    }

                    if (state == ConfigState.Connect)
                    {
                        loadingPage.PercentComplete = 0;
                    }
                    else if (state == ConfigState.success)
                    {
                        // Success pins the bar at 100 whatever the sum of increments has reached.
                        loadingPage.PercentComplete = 100;
                    }
                    else
                    {
                        // Increments add up on the page. The value is not capped here, so rounding
                        // or extra events can take it past 100 until Success sets it.
                        loadingPage.PercentComplete += percentStep;
                    }

                    if (Configuration.Get().EnableAuthV2Noti)
                    {
                        loadingPage.extraText = context.isOverDesfire ? "" : "";
                    }
                    // The title is a translation key (TranslationData constant or step name) and
                    // is translated only at the point it is shown.
                    loadingPage.LoadingTitle = Translator.Translate(title);
                }
            }
        }

        /// <summary>
        /// Lays an upgrade-failure screen over the current page of the given CustomNavigationPage:
        /// logo, message, hint and error-code labels, two buttons and a support footer. Both
        /// buttons remove every added view and call targetAction, with false from the retry button
        /// and true from the reset button.
        /// </summary>
        public void ShowUpdateFail(object contentPage, string message, Exception ex, int errorCode, Action<bool> targetAction)
        {
            // When contentPage is not a CustomNavigationPage, rootPage is null and no views are
            // added further down. The crash report is still sent.
            var rootPage = contentPage as CustomNavigationPage;
            // The failure is reported at Info level before any UI is built.
            ErrorReporter.SendReport(message, ex, ErrorLevel.Info);
            var image = UI.Image(string.Empty, ImageSources.LogoImage);
            var relativeLayout = new RelativeLayout { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            var title = new Label
            {
                Text = Translator.Translate(message),
                TextColor = Color.White,
                FontSize = 25,
            };
            // The logo is centred horizontally by measuring its requested width against the
            // parent's width, and sits at the top of the inner layout.
            relativeLayout.Children.Add(image,
                Constraint.RelativeToParent((parent) =>
                {
                    return (parent.Width - image.Measure(parent.Width, parent.Height).Request.Width) / 2;
                }),
                Constraint.RelativeToParent((parent) => 0));
            relativeLayout.Children.Add(title,
                Constraint.RelativeToParent((parent) =>
                {
                    return (parent.Width - title.Measure(parent.Width, parent.Height).Request.Width) / 2;
                }),
                Constraint.RelativeToView(image,
                (parent, sibling) =>
                {
                    // The title sits 20 units under the logo, following the logo's actual Y and
                    // height after layout.
                    return sibling.Y + sibling.Height + 20;
                }));

            // Error code 4 selects the data-failure hint. Every other code, including 0 and
            // negative values, selects the network-failure hint.
            var responseMessage = errorCode == 4 ? TranslationData.APP_UPGRADE_FAILED_DATA : TranslationData.APP_UPGRADE_FAILED_NETWORK;
            var hintLabel = new Label { Text = responseMessage, TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center };
            // Reads ex.Message, so ex must not be null. The label shows the code and the exception
            // text, for example "<prefix>:4: <message>".
            var errorLabel = new Label { Text = TranslationData.APP_UPGRADE_ERROR_CODE + ":" + errorCode + ": " + ex.Message, TextColor = Color.Red, HorizontalTextAlignment = TextAlignment.Center };

            #region button
            // Despite its name, this button shows the retry text and leads to targetAction(false).
            var resetButton = new Button
            {
                Text = TranslationData.LOGIN_ERROR_RETRY,
                TextColor = Color.Blue,
                BackgroundColor = Color.White,
                CornerRadius = 3,
                WidthRequest = 100,
            };
            // Despite its name, this button shows the reset text and leads to targetAction(true).
            var cancelButton = new Button
            {
                Text = TranslationData.APP_UPGRADE_RESET,
                TextColor = Color.Blue,
                BackgroundColor = Color.White,
                CornerRadius = 3,
                WidthRequest = 100,
            };
            var hintLabel1 = new Label
            {
                Text = TranslationData.APP_UPGRADE_FAILED_HINT_RETRY + "    " + TranslationData.APP_UPGRADE_FAILED_HINT_RESET,
                BackgroundColor = Color.Transparent,
                TextColor = Color.Orange,
                FontSize = 10
            };
            var contractLabel = new Label()
            {
                Text = TranslationData.APP_UPGRADE_FAILED_SUPPORT,
                BackgroundColor = Color.Transparent,
                TextColor = Color.Orange,
                FontSize = 10,
            };
            var contractLabel1 = new Label()
            {
                Text = TranslationData.ABOUT_SUPPORT,
                BackgroundColor = Color.Transparent,
                TextColor = Color.White,
                FontSize = 11,
                FontAttributes = FontAttributes.Bold | FontAttributes.Italic,
            };
            // A tap on the bold support label opens the support link with the app version
            // appended.
            contractLabel1.AddTapToLabel((s) =>
            {
                Device.OpenUri(new Uri(Const.RES.SUPPORT_LINK + AppDevice.Info.AppVersion));
            });
            #endregion

            #region add content to warning page
            // Only when the current page is a Pages.ContentPage whose Content is a RelativeLayout
            // does the overlay get added. That existing layout is recentred and given a margin.
            var currentPage = rootPage?.CurrentPage as Pages.ContentPage;
            var parentLayout = currentPage?.Content as RelativeLayout;
            if (parentLayout is not null)
            {
                parentLayout.HorizontalOptions = LayoutOptions.Center;
                parentLayout.Margin = new Thickness(10, 0);
                // The logo-and-title block is centred horizontally and vertically within the top
                // half: y = (H/2 - blockHeight) / 2.
                parentLayout.Children.Add(relativeLayout,
                    Constraint.RelativeToParent(parent => (parent.Width - relativeLayout.Measure(parent.Width, parent.Height).Request.Width) / 2),
                    Constraint.RelativeToParent(parent => (parent.Height / 2 - relativeLayout.Measure(parent.Width, parent.Height).Request.Height) / 2));
                // The hint starts just below the middle of the screen, at H/2 + 10.
                parentLayout.Children.Add(hintLabel,
                    Constraint.RelativeToParent(parent => (parent.Width - hintLabel.Measure(parent.Width, parent.Height).Request.Width) / 2),
                    Constraint.RelativeToParent(parent => parent.Height / 2 + 10));
                // The error label sits above the middle, between the bottom of the logo block and
                // the hint.
                parentLayout.Children.Add(errorLabel,
                    Constraint.RelativeToParent(parent => (parent.Width - errorLabel.Measure(parent.Width, parent.Height).Request.Width) / 2),
                    Constraint.RelativeToParent((parent) =>
                    {
                        var layoutHeight = relativeLayout.Measure(parent.Width, parent.Height).Request.Height;
                        var layoutBottom = (parent.Height / 2 - layoutHeight) / 2 + layoutHeight;
                        var errorHeight = errorLabel.Measure(parent.Width, parent.Height).Request.Height;
                        // Example with H = 800, block height 200 and error height 20: layoutBottom
                        // = 300, spacing = min((410 - 300 - 20)/2 = 45, 30) = 30, so y = 400 - 10
                        // - 30 = 360.
                        var spacing = Math.Min((parent.Height / 2 + 10 - layoutBottom - errorHeight) / 2, 10 + errorHeight);
                        // When the block reaches too low, the spacing would go negative. Clamping
                        // to 0 puts the label at H/2 - 10.
                        spacing = Math.Max(spacing, 0);
                        return parent.Height / 2 - 10 - spacing;
                    }));
                parentLayout.Children.Add(resetButton,
                    Constraint.RelativeToParent(parent => (parent.Width / 2 - resetButton.Measure(parent.Width, parent.Height).Request.Width) / 2),
                    Constraint.RelativeToParent((parent) =>
                    {
                        var hintBottom = parent.Height / 2 + 10 + hintLabel.Measure(parent.Width, parent.Height).Request.Height;
                        var footerTop = parent.Height - hintLabel1.Measure(parent.Width, parent.Height).Request.Height - 50;
                        var buttonHeight = resetButton.Measure(parent.Width, parent.Height).Request.Height;
                        // The button goes one button-height below the hint unless that would run
                        // into the footer. Example: H = 800, hint 20, footer 15, button 40 gives
                        // min(470, 690) = 470.
                        return Math.Min(hintBottom + buttonHeight, footerTop - buttonHeight - 5);
                    }));
                parentLayout.Children.Add(cancelButton,
                    Constraint.RelativeToParent(parent => parent.Width / 2 + (parent.Width / 2 - cancelButton.Measure(parent.Width, parent.Height).Request.Width) / 2),
                    Constraint.RelativeToView(resetButton, (parent, sibling) => sibling.Y));
                parentLayout.Children.Add(hintLabel1,
                    Constraint.RelativeToParent(parent => 0),
                    Constraint.RelativeToParent(parent => parent.Height - hintLabel1.Measure(parent.Width, parent.Height).Request.Height - 50));
                parentLayout.Children.Add(contractLabel,
                    Constraint.RelativeToParent(parent => 0),
                    Constraint.RelativeToView(hintLabel1, (parent, sibling) => sibling.Y + sibling.Height + 5));
                parentLayout.Children.Add(contractLabel1,
                    Constraint.RelativeToView(contractLabel, (parent, sibling) => sibling.X + sibling.Width + 5),
                    Constraint.RelativeToView(contractLabel, (parent, sibling) => sibling.Y - 1));
            }
            #endregion

            // The handlers are attached even when nothing was added. In that case the buttons are
            // never on screen, so they never fire.
            resetButton.Clicked += (s, e) =>
            {
                RemoveWarningPageContent();
                targetAction(false);
            };
            cancelButton.Clicked += (s, e) =>
            {
                RemoveWarningPageContent();
                targetAction(true);
            };

            // Local function that takes all eight added views out of parentLayout again. It relies
            // on parentLayout being non-null, which holds whenever a button could have been
            // clicked.
            void RemoveWarningPageContent()
            {
                parentLayout.Children.Remove(relativeLayout);
                parentLayout.Children.Remove(errorLabel);
                parentLayout.Children.Remove(hintLabel);
                parentLayout.Children.Remove(cancelButton);
                parentLayout.Children.Remove(resetButton);
                parentLayout.Children.Remove(contractLabel1);
                parentLayout.Children.Remove(contractLabel);
                parentLayout.Children.Remove(hintLabel1);
            }
        }

        /// <summary>
        /// Int-keyed version of CreatePicker with the same override rule. Keys are widened to long
        /// for the shared builder and narrowed back before the callback and when searching for the
        /// entry to re-select.
        /// </summary>
        public object CreateIntPicker(string placeholder, IDictionary<int, string> dictionary, int currentValue, Func<int, Task<int>> selectedIndexChanged, BoundProperty bound = null, bool defaulSelected = true, string resourcesId = "", int textAligment = 1, string automationId = "")
        {
            // ToDictionary builds a new dictionary, so entries are shown in the enumeration order
            // of the copy. Every int key fits in a long without loss.
            var picker = CreatePicker(placeholder, dictionary.ToDictionary(x => (long)x.Key, x => x.Value), currentValue, out var precessedSourceList,
                defaulSelected, resourcesId, (PickerTextAligment)textAligment, automationId);

            // Same reentrancy guard as the long picker: set before a programmatic selection and
            // cleared by the event that selection raises.
            var ignorePickerEventChange = false;
            picker.SelectedIndexChanged += Events.BoundSync(async (s, e) =>
            {
                if (ignorePickerEventChange)
                {
                    ignorePickerEventChange = false;
                    return;
                }
                // The narrowing cast is exact because every value in the source list started as an
                // int key.
                var numberChange = await selectedIndexChanged((int)picker.GetSourceSelected().Value);
                // int.MinValue again means keep the user's choice. Any other number re-selects the
                // matching entry, or passes null when none matches.
                if (numberChange != int.MinValue)
                {
                    ignorePickerEventChange = true;
                    var sourceSelected = precessedSourceList.Where(x => (int)x.Value == numberChange).FirstOrDefault();
                    picker.SetSourceSelected(sourceSelected);
                }
            }, bound);

            return picker;
        }
        /// <summary>
        /// Wraps the int picker in a picker cell built by UI.PickerCell. The first resourcesId acts
        /// as the picker's placeholder, and resourcesId2 as its resource id.
        /// </summary>
        public object CreatePickerCell(string resourcesId, string visualResourceId, IDictionary<int, string> dictionary, int currentValue, Func<int, Task<int>> selectedIndexChanged, BoundProperty bound = null, string utilizationIds = null, bool defaulSelected = true, string resourcesId2 = "", int textAligment = 1, string automationId = "")
        {
            // CreateIntPicker returns object, so the as-cast gives back the concrete picker type.
            // Its result is dereferenced right away.
            var picker = CreateIntPicker(resourcesId, dictionary, currentValue, selectedIndexChanged, bound, defaulSelected, resourcesId2, textAligment, automationId)
                as GenericSelectedPicker<PickerValue>;
            picker.VerticalOptions = LayoutOptions.Center;
            var pickerCell = UI.PickerCell(string.Empty, visualResourceId, picker, utilizationIds);
            // UWP gets extra left and top padding. Other platforms keep the cell's default
            // padding.
            if (Device.RuntimePlatform == Device.UWP)
            {
                pickerCell.Padding = new Thickness(15, 5, 5, 0);
            }
            return pickerCell;
        }
        /// <summary>
        /// Same as CreatePickerCell, except the picker sits in a horizontal StackLayout pushed to
        /// the end of a field cell, so it is right-aligned next to any label.
        /// </summary>
        public object CreatePickerFieldCell(string resourcesId, IDictionary<int, string> dictionary, int currentValue, Func<int, Task<int>> selectedIndexChanged, BoundProperty bound = null, string utilizationIds = null, bool defaulSelected = true, string resourcesId2 = "", int textAligment = 1, string automationId = "")
        {
            var picker = CreateIntPicker(resourcesId, dictionary, currentValue, selectedIndexChanged, bound, defaulSelected, resourcesId2, textAligment, automationId)
                as GenericSelectedPicker<PickerValue>;
            picker.VerticalOptions = LayoutOptions.Center;
            var pickerLayout = UI.StackLayout(string.Empty, null);
            pickerLayout.Children.Add(picker);
            pickerLayout.Orientation = StackOrientation.Horizontal;
            pickerLayout.HorizontalOptions = LayoutOptions.EndAndExpand;
            var pickerCell = UI.FieldCell(string.Empty, string.Empty, pickerLayout, null);
            if (Device.RuntimePlatform == Device.UWP)
            {
                pickerCell.Padding = new Thickness(15, 5, 5, 0);
            }
            return pickerCell;
        }

        /// <summary>
        /// Admin apps, Pelririo-admin apps and the core package get a stateful ButtonState. Every
        /// other app gets a plain styled Button.
        /// </summary>
        public View CreateButton(string automationId, string text, EventHandler onButtonClicked, string styleId, string iconPath = null)
        {
            View button = null;
            if (AppPackageExtension.IsAdminOrPelririoAdminApp(AppDevice.Info.AppPackageType) || AppDevice.Info.AppPackageType == AppPackage.Core)
            {
                button = new ButtonState
                {
                    StyleId = automationId,
                    ImageSource = ImageSources.CloseSquare,
                    Text = text,
                    ClickedCommand = new Command(async (sender) =>
                    {
                        // The command's parameter is taken as the ButtonState that raised it. When
                        // it is not one, EndClicked is skipped.
                        var buttonState = sender as ButtonState;
                        try
                        {
                            // The handler gets null event args. Any exception it throws still
                            // reaches the finally block.
                            onButtonClicked?.Invoke(sender, null);
                        }
                        finally
                        {
                            // EndClicked runs in finally so the button leaves its clicked state
                            // even when the handler throws.
                            buttonState?.EndClicked();
                        }
                    }),
                };
                // Keeps the visual state in step with IsEnabled for the button's whole life, so
                // callers only need to toggle IsEnabled.
                button.PropertyChanged += (s, e) =>
                {
                    var buttonState = (ButtonState)s;
                    if (e.PropertyName == VisualElement.IsEnabledProperty.PropertyName)
                    {
                        buttonState.ButtonStateType = buttonState.IsEnabled ?
                            ButtonState.ButtonStateEnum.Inactive : ButtonState.ButtonStateEnum.Stop;
                    }
                };
                // The style is looked up by key in the application resources and applied after the
                // handlers are wired.
                button.ApplyStyle(Draritia.Core.Application.GetResource<Style>(styleId));
                if (!string.IsNullOrEmpty(iconPath))
                {
                    ((ButtonState)button).IconImageSource = ImageSource.FromFile(iconPath);
                    ((ButtonState)button).IconImageIsVisible = true;
                }
                ((ButtonState)button).ButtonStateType = button.IsEnabled ? ButtonState.ButtonStateEnum.Inactive : ButtonState.ButtonStateEnum.Stop;
            }
            else
            {
                // Non-admin apps get a plain styled button, with the click handler wired by the UI
                // helper.
                button = UI.Button(automationId, text, onButtonClicked, styleId);
                if (!string.IsNullOrEmpty(iconPath))
                {
                    ((Button)button).ImageSource = ImageSource.FromFile(iconPath);
                }
            }

            return button;
        }

        /// <summary>
        /// Returns a popup-sized button 40 units tall: the stroked variant when isContainStroke is
        /// true, the default variant otherwise. The handler is attached to Clicked directly.
        /// </summary>
        public object CreatePopupButton(string automationId, string text, EventHandler onButtonClicked, bool isContainStroke = false)
        {
            if (isContainStroke)
            {
                var button1 = new DefaultButtonStroke
                {
                    StyleId = automationId,
                    Text = text,
                };
                button1.Clicked += onButtonClicked;
                button1.HeightRequest = 40;
                return button1;
            }
            var button2 = new DefaultButton
            {
                StyleId = automationId,
                Text = text
            };
            button2.Clicked += onButtonClicked;
            button2.HeightRequest = 40;
            return button2;
        }
        #endregion

        #region system page functions

        /// <summary>
        /// Builds the reopen-door field cell around a picker of 0.5-second steps, with the extra
        /// manual and minute entries when isSelectedUserSpecify is set. The caller's handler
        /// receives SelectedIndexChanged directly, with no override logic.
        /// </summary>
        public object GetAntiPassbackCell(double doorOpenValue, EventHandler selectedSectionChanged, string resourcesId = null, bool isSelectedUserSpecify = false, string automationId = "")
        {
            // BuildAntiPassbackValues returns object, and this as-cast recovers the list it
            // actually builds.
            var valueSource = BuildAntiPassbackValues(doorOpenValue, isSelectedUserSpecify) as IList<PickerDoubleValue>;
            #region Anti passback info cell
            var pickerCell = UI.Picker<GenericSelectedPicker<PickerDoubleValue>>(Icons.Lock, TranslationData.SETTING_REOPEN_DOOR, automationId: automationId);
            // Descriptions are shown as they are, because BuildAntiPassbackValues has already
            // formatted them from translated text.
            pickerCell.SetSources(valueSource, f => f.Description);

            pickerCell.SelectedIndexChanged += selectedSectionChanged;
            var innerCell = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            innerCell.Children.Add(pickerCell);
            return UI.FieldCell(string.Empty, TranslationData.SETTING_REOPEN_DOOR, innerCell, resourcesId);
            #endregion
        }

        #endregion

        #region Lib functions
        /// <summary>
        /// Builds the reopen-door choices: 60 entries from 0.5 to 30.0 in steps of 0.5. With
        /// isSelectedUserSpecify, a manual entry is added at the top and 60, 300 and 600 at the
        /// bottom, 64 entries in total.
        /// </summary>
        public object BuildAntiPassbackValues(double DoorOpenValue, bool isSelectedUserSpecify = false)
        {
            const double minStep = 0.5;
            const int stepCount = 60;
            // A fixed value reserved for the manual entry. Passing exactly this DoorOpenValue
            // selects that entry.
            const double userSpecifyValue = 65280;
            IList<PickerDoubleValue> source = new List<PickerDoubleValue>();
            var sourceValue = minStep;
            for (int step = 0; step < stepCount; step++)
            {
                // Each label fills the translated format with the value, for example 1.5 for the
                // third entry.
                string format = string.Format(TranslationData.SETTING_REOPEN_DOOR_VALUE, sourceValue);
                // Selection uses exact double equality. Halves are exactly representable and
                // summing 0.5 is exact, so values such as 2.5 match precisely.
                source.Add(new PickerDoubleValue(sourceValue, format, sourceValue.Equals(DoorOpenValue)));
                sourceValue += minStep;
            }
            if (isSelectedUserSpecify)
            {
                // The manual entry is matched with a 0.001 tolerance rather than exact equality.
                var isSelectedSpecifyValue = Math.Abs(DoorOpenValue - userSpecifyValue) < 0.001;
                var manaulSelectedValue = new PickerDoubleValue(userSpecifyValue,
                    TranslationData.SENSOR_SETTINGS_USER_MANAGE, isSelectedSpecifyValue);
                // Inserted at index 0 so the manual choice appears before all timed entries.
                source.Insert(0, manaulSelectedValue);

                // The keys are minutes for the label and the values are the matching seconds: 1 →
                // 60, 5 → 300, 10 → 600.
                var additionalData = new Dictionary<int, double>() { { 1, 60 }, { 5, 300 }, { 10, 600 } };

                foreach (var item in additionalData)
                {
                    // These are matched by exact equality as well. None of them fall inside the
                    // 0.5 to 30 range, so they never duplicate a step entry.
                    source.Add(new PickerDoubleValue(item.Value, string.Format(TranslationData.SETTING_REOPEN_DOOR_MINUTES_VALUE, item.Key), DoorOpenValue == item.Value));
                }
            }
            return source;
        }
        /// <summary>
        /// Shows a toast for the outcome of a door-open attempt, then possibly a passcode hint.
        /// Nothing is shown unless the detected reader's response mode for this BLE GUID is MUST.
        /// Every exception, including from the toasts, is logged and not rethrown.
        /// </summary>
        public virtual async Task ShowOpenDoorResult(AuthenticationResult authenticationResult, bool disableSync = false)
        {
            #region lambda to show authentication result
            // Both helpers use the BLE-reader wording only when the pre-redirect access is a Pelririo
            // Pro BLE reader.
            static string LSensorConnectSuccess(BuildingAccess authenResult)
            {
                // The BLE-reader wording is chosen only when a pre-redirect access exists and its
                // reader model is the Pro BLE reader. A null pre-redirect access falls back to the
                // sensor wording.
                if (authenResult.buildingAccessBeforeRedirect != null && authenResult.buildingAccessBeforeRedirect.PELRIRIO_Pro_Reader_Model == PELRIRIO_Pro_Reader_Model.PELRIRIO_Pro_BLE_Reader)
                {
                    return TranslationData.BLE_READER_CONNECT_SUCCESS;
                }
                else
                {
                    return TranslationData.SENSOR_CONNECT_SUCCESS;
                }
            }
            static string LSensorConnectFail(BuildingAccess authenResult)
            {
                if (authenResult.buildingAccessBeforeRedirect != null && authenResult.buildingAccessBeforeRedirect.PELRIRIO_Pro_Reader_Model == PELRIRIO_Pro_Reader_Model.PELRIRIO_Pro_BLE_Reader)
                {
                    return TranslationData.BLE_READER_CONNECT_FAIL;
                }
                else
                {
                    return TranslationData.SENSOR_CONNECT_FAIL;
                }
            }
            #endregion
            try
            {
                // Returns before any UI when the reader's response mode does not meet MUST. The
                // passcode hint below is skipped too.
                if (!UtilsHelper.CheckResponseMode(authenticationResult.detectedReader.GetResponseUiType(authenticationResult.BleGuid), ResponseUIType.MUST))
                {
                    return;
                }
                #region show the authen result
                switch (authenticationResult.Result)
                {
                    // Only Success also calls the sync hook. The delegate is copied to a local
                    // first, so it cannot become null between the check and the call.
                    case OpenResult.Success:
                        await Toast.Success(TranslationData.SUCCESS, LSensorConnectSuccess(authenticationResult.BuildingAccess), dismissAfterPopping: true).ConfigureAwait(false);
                        //handle sync
                        var onOpenResultHandle = ReaderBLEManager.OnOpenResultHandled;
                        if (onOpenResultHandle != null)
                        {
                            onOpenResultHandle(authenticationResult.detectedReader);
                        }
                        break;
                    // The zero-key result is shown as a success but does not trigger the sync
                    // hook.
                    case OpenResult.ZERO_KEY:
                        await Toast.Success(TranslationData.SUCCESS, LSensorConnectSuccess(authenticationResult.BuildingAccess), dismissAfterPopping: true).ConfigureAwait(false);
                        break;
                    case OpenResult.EXIT_KEY_ERROR:
                        await Toast.Warning(TranslationData.WARNING, LSensorConnectFail(authenticationResult.BuildingAccess), dismissAfterPopping: true).ConfigureAwait(false);
                        break;
                    case OpenResult.ACCESS_WARNING:
                        await Toast.Warning(TranslationData.WARNING, LSensorConnectFail(authenticationResult.BuildingAccess), dismissAfterPopping: true).ConfigureAwait(false);
                        break;
                    case OpenResult.BLE_ERROR:
                        // The numeric first argument is the error code shown with the toast. Each
                        // mapped result has its own fixed code here.
                        await Toast.Error(201, TranslationData.ERROR, LSensorConnectFail(authenticationResult.BuildingAccess), dismissAfterPopping: true).ConfigureAwait(false);
                        break;
                    case OpenResult.USER_CONFIG_NOT_FOUND:
                        await Toast.Error(406, TranslationData.ERROR, TranslationData.NOT_MATCH_ANY_CONFIG, dismissAfterPopping: true).ConfigureAwait(false);
                        break;
                    case OpenResult.SYSTEM_CONFIG_NOT_FOUND:
                        await Toast.Error(408, TranslationData.ERROR, TranslationData.NOT_MATCH_ANY_CONFIG, dismissAfterPopping: true).ConfigureAwait(false);
                        break;
                    case OpenResult.READER_NOT_CONFIGURED:
                        // A reader that is not configured is reported with a success toast,
                        // followed by the result's extra description.
                        await Toast.Success(TranslationData.SUCCESS, TranslationData.READER_NOT_CONFIGURED_100 + authenticationResult.extraDesc, dismissAfterPopping: true).ConfigureAwait(false);
                        break;
                    case OpenResult.ZKey_DOOR_PIN_ERROR_101:
                    case OpenResult.ZKey_DOOR_PIN_ERROR_102:
                    case OpenResult.ZKey_DOOR_PIN_ERROR_103:
                    case OpenResult.ZKey_DOOR_PIN_ERROR_104:
                        // Maps each door-PIN result to its ErrorCodes value. The 101 value is the
                        // fallback arm, which also covers 101 itself.
                        var errorCode = authenticationResult.Result switch
                        {
                            OpenResult.ZKey_DOOR_PIN_ERROR_102 => ErrorCodes.ZKey_DOOR_PIN_ERROR_102,
                            OpenResult.ZKey_DOOR_PIN_ERROR_103 => ErrorCodes.ZKey_DOOR_PIN_ERROR_103,
                            OpenResult.ZKey_DOOR_PIN_ERROR_104 => ErrorCodes.ZKey_DOOR_PIN_ERROR_104,
                            _ => ErrorCodes.ZKey_DOOR_PIN_ERROR_101,
                        };
                        await Toast.Error((int)errorCode, TranslationData.ERROR, LSensorConnectFail(authenticationResult.BuildingAccess), dismissAfterPopping: true).ConfigureAwait(false);
                        break;
                    case OpenResult.ZKEY_AUTHENTICATE_FAIL:
                        await Toast.Error(442, TranslationData.ERROR, TranslationData.ZKY_AUTHENTICATE_FAIL_MESS, dismissAfterPopping: true).ConfigureAwait(false);
                        break;
                    default:
                        {
                            //fail
                            if (!authenticationResult.Result.Equals(OpenResult.Success))
                            {
                                // Unmapped results use GetBleErrorCode for their code, except
                                // BLE_MANAGER_NULL, which is shown as -1.
                                await Toast.Error(authenticationResult.Result.Equals(OpenResult.BLE_MANAGER_NULL) ? -1 : authenticationResult.Result.GetBleErrorCode(),
                                    TranslationData.ERROR, LSensorConnectFail(authenticationResult.BuildingAccess), dismissAfterPopping: true).ConfigureAwait(false);
                            }
                        }
                        break;
                }
                #endregion

                #region show warning config
                // After the result toast, a low-priority passcode warning follows one second later
                // when the access-rule result asks for a passcode setup. A null rule result counts
                // as false.
                if (authenticationResult.AccessRuleResult?.NeedSetupPasscode ?? false)
                {
                    // The delay lets the result toast appear before the warning is queued.
                    await Task.Delay(1000);
                    await Toast.Warning(TranslationData.WARNING, TranslationData.SET_UP_PASSCODE_MESSAGE, dismissAfterPopping: true, isUseLowPriorityToast: true).ConfigureAwait(false);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, such as a null detectedReader, is logged with its full text and
                // swallowed, so callers never see an exception from this method.
                Log.Error(TAG, string.Format("Error in show open door result: {0}", ex));
            }
        }

        public void ReOrderCard(BuildingAccess buildingAccess)
        {
            // Forwards to the wallet page's static reorder delegate. Nothing happens when no
            // delegate is registered.
            WalletPage.ReOrderCard?.Invoke(buildingAccess);
        }

        public Task PushNotification(string title, string message, BoundProperty bind = null, DataNotificationType notitype = null, int soundDuration = 0, bool useLowPriorityToast = true, bool autoDismissToast = true)
        {
            return ReaderBLEManager.PushNotification(title, message, bind, notitype, soundDuration, useLowPriorityToast, autoDismissToast);
        }

        public Task PushNotification(string title, string message, BoundProperty bind, bool useLowPriorityToast, bool autoDismissToast)
        {
            return ReaderBLEManager.PushNotification(title, message, bind, useLowPriorityToast, autoDismissToast);
        }

        /// <summary>
        /// The scanning and leashing connect callbacks both only update the sensor status from the
        /// reader. The building access is not used.
        /// </summary>
        public void onScanningPkiConnected(Reader reader, BuildingAccess buildingAccess)
        {
            ReaderBLEManager.SetSensorStatus(reader);
        }

        public void onLeashingPkiConnected(Reader reader, BuildingAccess buildingAccess)
        {
            ReaderBLEManager.SetSensorStatus(reader);
        }

        #endregion
        #region handle exception

        /// <summary>
        /// Reacts to a Company or Enterprise privacy policy by re-activating an account. Returns
        /// true for those two types even when no matching user was found, and false for null or any
        /// other type.
        /// </summary>
        public async Task<bool> HandlePrivacyException(Policy detail, Account account = null)
        {
            if (detail == null)
            {
                return false;
            }
            var handled = false;
            if (detail.GetPrivacyType() == CyroDorService.PrivacyType.Company || detail.GetPrivacyType() == CyroDorService.PrivacyType.Enterprise)
            {
                if (account != null)
                {
                    // The given account is activated directly, with a default cancellation token.
                    await UIApplication.GetInstance().GetAccountService().ActivateUser(account, default);
                }
                else
                {
                    // Without an account, the first stored user whose AccountID matches the policy
                    // is used. With no match, or a user without an Account, nothing is activated.
                    var user = UserManager.getInstance().GetAll(f => f.AccountID == detail.GetAccountID()).FirstOrDefault();
                    if (user?.Account != null)
                        await UIApplication.GetInstance().GetAccountService().ActivateUser(user.Account, default);
                }
                handled = true;
            }
            return handled;
        }

        /// <summary>
        /// Lets the policy handler deal with the policy first and falls back to privacy handling
        /// only when that returns false. It always reports true, whatever either step did.
        /// </summary>
        public async Task<bool> HandleServerException(Policy policy, bool fullLogout = false)
        {
            if (!await PolicyExceptionHandler.HandlePolicyException(policy, fullLogout))
            {
                await HandlePrivacyException(policy, null);
            }
            return true;
        }

        /// <summary>
        /// Handles only the biometric-disabled exception. It warns the user and opens a
        /// forgot-password flow, returning true. A null exception or any other message returns
        /// false after logging.
        /// </summary>
        public async Task<bool> ExceptionHandled(Exception ex, bool fullLogout = false)
        {
            Log.Error(TAG, $"Exception handle - message = {ex?.Message}");
            if (ex?.Message == CyroDorCoreLibrary.DataPromptKey.BioDisabled)
            {
                // When the account setup page is already active, the method returns false without
                // warning, leaving the exception to the caller.
                if (UIPage.DeviceHasThisPage(page => page.Element is AccountSetUpPage aSPage && aSPage.IsPageActive()))
                {
                    return false;
                }
                await ToastWarning(TranslationData.WARNING, TranslationData.BIO_DISABLED_DESCRIPTION).ConfigureAwait(false);
                // fullLogout selects the renew mode of the forgot-password flow, otherwise the
                // plain forgot mode.
                await ActivationVerificationPage.CreateChangePasswordPage(fullLogout ?
                    ChangePasswordMode.FORGOT_PASSWORD_RENEW : ChangePasswordMode.FORGOT).ConfigureAwait(false);

                return true;
            }
            return false;
        }

        #endregion
        #region Runner Helper
        /// <summary>
        /// The four RunnerHelper overloads only forward to ReaderBLEManager with the same action
        /// and bound listener.
        /// </summary>
        public void RunnerHelper(Action action, BoundProperty bound = null)
        {
            ReaderBLEManager.RunnerHelper(action, bound);
        }

        public void RunnerHelper(Func<Task> action, BoundProperty bound = null)
        {
            ReaderBLEManager.RunnerHelper(action, bound);
        }

        public Task<bool> RunnerHelperAsync(Func<Task<bool>> targetAction, BoundProperty bound = null)
        {
            return ReaderBLEManager.RunnerHelperAsync(targetAction, bound);
        }

        public Task RunnerHelperAsync(Func<Task> targetAction, BoundProperty bound = null)
        {
            return ReaderBLEManager.RunnerHelperAsync(targetAction, bound);
        }
        #endregion

        #region change passcode
        /// <summary>
        /// Pushes a create-passcode page onto the detail navigation of the main FlyoutPage and
        /// returns the page's result. The main page must be a FlyoutPage or the cast throws.
        /// </summary>
        public async Task<Passcode> ChangePassCode()
        {
            var pinPage = new PasscodePage(PasscodeTarget.Create, null);
            await ((FlyoutPage)UIApplication.GetInstance().GetMainPage()).Detail.Navigation.PushAsync(pinPage);
            return await pinPage.Result;
        }

        /// <summary>
        /// Applies a passcode setting chosen in a picker: OFF, ON, or any other value (passcode
        /// plus Touch ID). It may ask the user to create or confirm a passcode first, and writes
        /// the outcome into the stored passcode configuration.
        /// </summary>
        public async Task UpdatePasscodeEnableValue(long v)
        {
            // The long value from the picker is narrowed to int and then to PasscodeType. An
            // undefined number goes to the default branch.
            var type = (PasscodeType)(int)v;
            var oldPasscodeConfig = Configuration.Get().Passcode;

            var newEnable = false;
            var newTouchIDAllowed = false;
            switch (type)
            {
                case PasscodeType.OFF:
                    newEnable = false;
                    newTouchIDAllowed = false;
                    break;
                case PasscodeType.ON:
                    newEnable = true;
                    newTouchIDAllowed = false;
                    break;
                default://include PasscodeType.UNKNOW
                    newEnable = true;
                    newTouchIDAllowed = true;
                    break;
            }
            if (newEnable)
            {
                // Turning on when no passcode exists yet opens the create page. Anything but
                // SUCCESS leaves both flags off. With an existing passcode, no page is shown.
                if (!oldPasscodeConfig.Initialized && await ChangePassCode() != Passcode.SUCCESS)
                {
                    newEnable = false;
                    newTouchIDAllowed = false;
                }
            }
            else if (oldPasscodeConfig.Initialized)
            {
                var pinPage = new PasscodePage(PasscodeTarget.Validate, null);
                // Fingerprint entry is turned off for this check, so the old passcode has to be
                // typed.
                pinPage.FingerPrintEnabled = false;
                pinPage.SetIntruction(TranslationData.PASS_OLD);
                pinPage.IFingerPrintKey.IsEnabled = true;

                await ((FlyoutPage)UIApplication.GetInstance().GetMainPage()).Detail.Navigation.PushAsync(pinPage);
                // A failed or cancelled check restores the previous Enabled and TouchIDAllowed
                // values instead of switching off.
                if (await pinPage.Result != Passcode.SUCCESS)
                {
                    newEnable = oldPasscodeConfig.Enabled;
                    newTouchIDAllowed = oldPasscodeConfig.TouchIDAllowed;
                }
                // The result is read a second time. The page is popped here unless it ended with
                // the secret exit command, in which case it is not popped here.
                if (await pinPage.Result != Passcode.SECRET_COMMAND_EXIT_PASSCODE_MODE)
                    await ((FlyoutPage)UIApplication.GetInstance().GetMainPage()).Detail.Navigation.PopAsync();

                pinPage = null;
            }
            // Both flags are written even when nothing changed, so the config always ends up
            // matching the decision above.
            oldPasscodeConfig.Enabled = newEnable;
            oldPasscodeConfig.TouchIDAllowed = newTouchIDAllowed;
        }

        /// <summary>
        /// Forwards to UIApplication with the reader and the noInputRequest flag. The building
        /// access is not passed on.
        /// </summary>
        public Task<Passcode> CheckPasscode(BuildingAccess buildingAccess, Reader reader, bool noInputRequest = false)
        {
            return UIApplication.GetInstance().CheckPasscode(reader, noInputRequest);
        }

        #endregion

        #region Statistics Log
        /// <summary>
        /// Writes one leashing statistics entry to the log, framed by UniqueStringLogging lines. A
        /// null result writes nothing. The reader must be non-null, since its name is always read.
        /// </summary>
        public async Task WriteStatisticLog(OpenDoorResult openDoorResult, Reader reader, BuildingAccess buildingAccess)
        {
            if (openDoorResult is null) return;
            var endAuthenticationTimeTicks = DateTime.UtcNow.ToJavaTicks();
            #region write log
            StringBuilder extraDescription = new StringBuilder(StatsLogType.LEASHING.ToString());
            // The reader helper prefix is added only when the result has a BLE GUID and the reader
            // counts that GUID as its helper.
            var readerText = !string.IsNullOrEmpty(openDoorResult.BleGuid)
                && reader.IsHelper(openDoorResult.BleGuid)
                ? TranslationData.STATS_LOG_READER_HELPER_NAME + reader.GetName() : reader.GetName();
            // Fields are joined with LINE_SEPARATOR in a fixed order: type, local time, result
            // plus extra text, reader, auth time, average auth time, and the storyboard flag.
            extraDescription.Append(LINE_SEPARATOR).Append(DateTime.Now.ToShortTimeString());
            extraDescription.Append(LINE_SEPARATOR).Append(openDoorResult.Result).Append(openDoorResult.extraDesc);
            extraDescription.Append(LINE_SEPARATOR).Append(readerText);
            extraDescription.Append(LINE_SEPARATOR).Append(openDoorResult.authTime).Append(TranslationData.PREF_MILISECOND);
            extraDescription.Append(LINE_SEPARATOR).Append(ScanningStoryboardViewModel.GetAverageLeashingAuthTime(openDoorResult.BleGuid)).Append(TranslationData.PREF_MILISECOND);
            extraDescription.Append(LINE_SEPARATOR).Append(UIApplication.GetInstance() is MainStoryboardViewModel);
            // The waiting time is counted only when the app instance is the main storyboard view
            // model. The Max clamps a negative gap to 0, which happens when the stored stop time
            // is later than now, such as long.MaxValue.
            var stoppingTimeTicks = UIApplication.GetInstance() is MainStoryboardViewModel
                ? Math.Max(endAuthenticationTimeTicks - UIApplication.GetStopAuthenticationTimeTicks(), 0) : 0;
            // The stop time is reset to long.MaxValue after every entry, so a later entry counts 0
            // unless a new stop time is stored in between.
            UIApplication.SetStopAuthenticationTime(long.MaxValue);
            extraDescription.Append(TranslationData.STATS_LOG_WAITING_TIME).Append(stoppingTimeTicks).Append(TranslationData.PREF_MILISECOND);
            Log.Info(TAG, UniqueStringLogging);
            Log.Info(TAG, extraDescription.ToString());
            Log.Info(TAG, string.Concat(TranslationData.STATS_LOG_READER_LINE, openDoorResult.BleGuid));
            Log.Info(TAG, UniqueStringLogging);
            #endregion
        }
        #endregion

        #region SyncUserData
        public virtual Task<User> SyncUserData(User user, System.Threading.CancellationToken cancelToken = default, bool popupError = false, bool voltAuthentication = false)
        {
            throw new NullReferenceException("Please use custom UIService with Impl extension to active this function");
        }
        #endregion

        #region ShowToast
        /// <summary>
        /// Forwards to Toast.Error and adds whether the call comes from a notification. Duration
        /// defaults to 2.0.
        /// </summary>
        public Task<bool> ToastError(int errorCode, string title, string message, bool popAfterAfterAutoDismissed = true, bool isUseLowPriorityToast = true, double duration = 2.0)
        {
            return Toast.Error(errorCode, title, message, popAfterAfterAutoDismissed, isUseLowPriorityToast, duration, IsFromNotification());
        }
        /// <summary>
        /// The two-argument warning uses the toast defaults and does not pass the notification
        /// flag.
        /// </summary>
        public Task<bool> ToastWarning(string title, string message)
        {
            return Toast.Warning(title, message);
        }
        public Task<bool> ToastWarning(string title, string message, bool popAfterAfterAutoDismissed, bool isUseLowPriorityToast, double duration = 2.0)
        {
            return Toast.Warning(title, message, popAfterAfterAutoDismissed, isUseLowPriorityToast, duration, IsFromNotification());
        }
        #endregion

        #region ShowConfirm
        public Task<bool> ConfirmAsync(string message, string title = null, string okLabel = null, string cancelLabel = null, bool disagreeCancel = true,
            bool cancelWithBackPress = false, bool disposeAfterAsync = false)
        {
            // Always passes true plus the stay-on-this-page text and null as the final three
            // arguments, so callers cannot change them through this wrapper.
            return Loading.ConfirmAsync(message, title, okLabel, cancelLabel, disagreeCancel, cancelWithBackPress, disposeAfterAsync, true,
                TranslationData.STAY_ON_THIS_PAGE, null);
        }
        #endregion

        #region ShowLoading
        public Task<bool> LoadingShow(string message = null, bool disablePrevious = true, Action setupProcess = null)
        {
            return Loading.Show(message, disablePrevious, setupProcess);
        }
        public Task<bool> LoadingShowWithTitle(string message = null, Action setupProcess = null)
        {
            return Loading.ShowWithTitle(message, setupProcess);
        }

        public Task<bool> UpdateLoadingTitle(string newMsg, bool updateToastText = true)
        {
            return Loading.UpdateTitle(newMsg, updateToastText);
        }
        public Task<bool> LoadingHide()
        {
            return Loading.Hide();
        }
        #endregion

        #region ProcessWaitingPage
        /// <summary>
        /// Shows the waiting page with the two messages. The callBack argument is not passed on.
        /// </summary>
        public async Task<bool> ShowProcessWaitingPage(INavigation nav, string preMessage, string message, Action callBack = null)
        {
            return await ProcessWaitingPage.showProcessWaitingPage(nav, preMessage, message);
        }

        public async Task<bool> HideProcessWaitingPage(INavigation nav)
        {
            return await ProcessWaitingPage.hideProcessWaitingPage(nav);
        }
        #endregion

        #region override base.display alert

        public Task<string> ShowActionSheet(string message, string cancel, string destruction, params string[] buttons)
        {
            return ReaderBLEManager.ShowActionSheet(message, cancel, destruction, buttons);
        }
        #endregion

        #region check biometric
        /// <summary>
        /// Check user biometric based on current user bio status by company policy
        /// </summary>
        public Task<AuthenticationResult> CheckBioAuth(BuildingAccess buildingAccess)
        {
            return ReaderBLEManager.CheckBioAuth(buildingAccess);
        }
        #endregion

        /// <summary>
        /// Handling the organisation's default logout event stops every running process of the app
        /// instance.
        /// </summary>
        public void HandleLogoutOrgDefaultEvent()
        {
            UIApplication.GetInstance().StopAllProcess();
        }

        #region ActivateUser
        /// <summary>
        /// Pushes the device-activation page as a modal and returns the activated Account, or null.
        /// The modal is popped only when activation produced an account and popNavigationAsync is
        /// set.
        /// </summary>
        public virtual async Task<Account> ShowActivationPage(INavigation navigation, Account account, bool checkOTP, bool popNavigationAsync)
        {
            var userActivationPage = CreateActivationVerificationPage(false, account, checkOTP);
            await navigation.PushModalAsync(userActivationPage);
            var user = await userActivationPage.Result;
            // A null user from the page means the flow produced no account, and null is returned.
            var _userAct = (user is not null) ? user.Account : null;
            if (_userAct is not null && popNavigationAsync)
            {
                await navigation.PopModalAsync(false);
            }
            return _userAct;
        }

        /// <summary>
        /// Pushes the account-activation page on the main thread with the complete-signup button
        /// label. The modal is popped only when a user comes back.
        /// </summary>
        public virtual async Task<User> ShowActivationAccountPage(INavigation navigation, Account account, bool checkOTP, bool isSignUpWithoutOTP = false)
        {
            var userActivationPage = CreateActivationVerificationPage(true, account, checkOTP);
            userActivationPage.ActiveButtonLabel = TranslationData.COMPLETE_SIGNUP;
            await MainThread.InvokeOnMainThreadAsync(() => navigation.PushModalAsync(userActivationPage));

            if (isSignUpWithoutOTP)
            {
                // Sign-up without OTP pre-fills the code from the account's Pin once the page is
                // on screen, so account must not be null in that case.
                await userActivationPage.SetActivateCode(account.Pin);
            }
            var user = await userActivationPage.Result;
            if (user is not null)
            {
                await navigation.PopModalAsync(false);
            }
            return user;
        }

        #endregion

        #region Verify user
        /// <summary>
        /// Starts the two-factor page push and a login call with an empty code at the same time,
        /// then acts on whichever finishes first. The other arguments only configure the page.
        /// </summary>
        public async Task<User> showTwoFaPage(INavigation navigation, Account account, IList<Company> companies, string password, bool changePassword, bool SWPPPassword, Func<string, bool, Task<User>> action_login)
        {
            async Task<User> process2FaAction()
            {
                // The login is tried with an empty code and false, without waiting for the user to
                // type anything.
                var result = await action_login("", false);
                return result;
            }

            var user_intro_page = new LoginStockpilePage(account, companies, password, action_login, type: 1);
            user_intro_page.ActiveButtonLabel = TranslationData.VERIFY_2FA;
            async Task loginAsyncTask()
            {
                await navigation.PushModalAsync(user_intro_page);
            }

            var loginTask = loginAsyncTask();
            var process2FaTask = process2FaAction();
            // Task.WhenAny returns the first task to finish and does not cancel the other one.
            var completedTask = await Task.WhenAny(loginTask, process2FaTask);

            // When the push finishes first, only the page's OTPResult at that moment counts. The
            // pending login task is not awaited.
            if (completedTask == loginTask)
            {
                //wait for navigation task to completed
                await completedTask;
                if (user_intro_page.OTPResult is not null)
                {
                    var user = user_intro_page.OTPResult;
                    if (user != null)
                    {
                        // The page is popped only when an OTP user is present, and that user is
                        // returned.
                        await navigation.PopModalAsync();
                    }
                    return user;
                }
                return null;
            }
            else
            {
                //wait for navigation task to completed
                await user_intro_page.Result;
                await navigation.PopModalAsync();
                return await process2FaTask;
            }
        }

        /// <summary>
        /// Virtual, so derived services can supply their own pages. false builds the
        /// device-activation page, true the account-activation page with false as the third
        /// argument.
        /// </summary>
        protected virtual ActivationVerificationBasePage CreateActivationVerificationPage(bool activateAccount, Account account, bool checkOTP)
        {
            if (!activateAccount)
            {
                return ActivationVerificationPage.CreateActivateDevicePage(account, checkOTP);
            }
            return ActivationVerificationPage.CreateActivateAccountPage(account, checkOTP, false);
        }

        public async Task<bool> ShowWarningConfig(IList<CHECK_CONFIG_WARNING> checkConfigWarnings)
        {
            return await ReaderBLEManager.ShowWarningConfig(checkConfigWarnings);
        }
        #endregion

        #region pass required screen
        /// <summary>
        /// When the rule checker returns true after showing the access-rule result, the open result
        /// is forced to Success. It is changed in place, and the same object comes back.
        /// </summary>
        public async Task<AuthenticationResult> ShowAccessRuleResult(AccessRuleResult accessRule, AuthenticationResult openResult)
        {
            if (await global::AccessControl.AccessRuleChecker.GetInstance().ShowAccessRuleResult(accessRule))
            {
                // A missing OpenDoorResult is created as Success with an empty description. An
                // existing one only has its Result overwritten.
                if (openResult.OpenDoorResult == null)
                {
                    openResult.OpenDoorResult = new OpenDoorResult(OpenResult.Success, string.Empty);
                }
                else
                {
                    openResult.OpenDoorResult.Result = OpenResult.Success;
                }
            }
            return openResult;
        }

        public void HandleAuthenResult(AuthenticationResult authenticationResult)
        {

        }

        #endregion
    }
}
