/*
 * Shows a popup numeric keypad that collects a fixed-length passcode and completes the page's
 * awaited Response result according to the PasscodeTarget: checking it with the passcode service,
 * setting a new passcode, changing the stored one, or setting up a PIN. Key presses fill iValues
 * and the circle indicator, and when the count reaches SecretLength, onPasscodeFilled routes the
 * entry to the handler for the target. Two-step flows keep the first entry in iCachings and
 * compare the confirmation against it, while iState records which step of a flow is active. A
 * biometric prompt, a ten-second countdown and cancel buttons offer other ways to finish, and each
 * of them ends in SetResult, which disposes the biometric service before completing. enteredInit
 * must run whenever SecretLength changes, since it reallocates both digit arrays and resizes the
 * circles.
 */
using System;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Popup;
using FFImageLoading.Forms;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using FFImageLoading.Work;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Utils;
using Rg.Plugins.Popup.Services;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Xamarin;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.CyroDor;
using System.Collections.Immutable;
using AccessControl;
using Access.Sdk;
using DC = com.cyrodor.Access.App;
using Device = Xamarin.Forms.Device;
using Button = Draritia.Core.UI.Controls.Button;
using BoxView = Draritia.Core.UI.Controls.BoxView;
using Color = Xamarin.Forms.Color;
using KUI = Draritia.Core.UI.Utils.UI;

namespace com.cyrodor.Access.UI.Pages.Passcode
{
    /// <summary>
    /// Passcode page
    /// </summary>
    public partial class PasscodePage : ResultPopupPage<Response>, INavigationBar
    {
        /// <summary>
        /// Bottom-left keypad key, sent with command parameter -2; it shows the fingerprint image
        /// when biometrics are enabled and the cancel text otherwise, and in fingerprint-only mode
        /// it is moved to the centre of the grid.
        /// </summary>
        public Button IFingerPrintKey { get; }

        /// <summary>
        /// Gets the passcode service.
        /// </summary>
        /// <returns>The passcode service.</returns>
        private PasscodeService passcodeService => (PasscodeService)ServiceLocator.get<IPasscodeService>();

        /// <summary>
        /// Setting true keeps the flag only if the biometric service reports support, so reading it
        /// back can give false right after setting true.
        /// </summary>
        public bool FingerPrintEnabled
        {
            get
            {
                return iFingerPrintEnabled;
            }
            set
            {
                iFingerPrintEnabled = value;

                if (iFingerPrintEnabled)
                {
                    iFingerPrintEnabled = bioService.isSupport();
                }

                // During construction this setter runs before the key and the instruction label
                // exist, so only the flag is stored then; later calls also update the key and the
                // title.
                if (this.IFingerPrintKey != null)
                {
                    // Only the Validate target ties the key's enabled state to the flag; on other
                    // targets the key stays clickable because it acts as a cancel key.
                    if (this.iTarget == PasscodeTarget.Validate)
                    {
                        this.IFingerPrintKey.IsEnabled = this.iFingerPrintEnabled;
                    }

                    if (iFingerPrintEnabled)
                    {
                        this.IFingerPrintKey.Image = (FileImageSource)ImageSource.FromFile("fingerprint.png");
                        IFingerPrintKey.Text = string.Empty;
                    }
                    else
                    {
                        this.IFingerPrintKey.Image = null;
                        IFingerPrintKey.Text = TranslationData.CANCEL;
                    }
                }

                updateTitle();
            }
        }

        /// <summary>
        /// Starts as the stored passcode, is replaced by the confirmed entry in the set, change and
        /// PIN flows, and is cleared when the no-passcode option is chosen.
        /// </summary>
        public string Secret { get; private set; }
        /// <summary>
        /// Number of digits collected before onPasscodeFilled runs; it sizes iValues, iCachings and
        /// the circles, so every change to it must be followed by enteredInit.
        /// </summary>
        public int SecretLength { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:com.cyrodor.Access.UI.Pages.Passcode.PasscodePage"/> class.
        /// </summary>
        /// <param name="target">Target.</param>
        public PasscodePage(PasscodeTarget target, BuildingAccess ba = null) : base(Response.None)
        {
            // Set before any label is built, because getTextColor falls back to TEXT_COLOR.
            TEXT_COLOR = Color.DarkBlue;

            HasSystemPadding = false;
            CloseWhenBackgroundIsClicked = false;
            this.iBuildingAccess = ba;

            // Get passcode
            var pass = passcodeService.getPasscode();

            // Assigned before iTarget is set; at this point the setter only stores the flag, since
            // the key and the instruction label do not exist yet.
            FingerPrintEnabled = pass.TouchIDAllowed;

            iTarget = target;
            iState = getStateFromTarget();
            this.Secret = pass.Secret;
            // Shortest length offered by the length menu: menu index i stands for i + minLength
            // digits.
            int minLength = 3;
            // Six digits are used when no passcode is stored or for PIN setup, otherwise the
            // stored length; for example, a stored "1234" on Validate gives 4.
            this.SecretLength = (pass.Secret.Length == 0 || target == PasscodeTarget.PinSetup) ? 6 : pass.Secret.Length;

            iPassOptions = KUI.Label("passcode.page.length.label", TranslationData.PASS_LENGTH_BUTTON_TEXT);
            var clickGr = new TapGestureRecognizer();
            // Tapping the length label opens a menu of passcode lengths, or cancels the page when
            // the label carries the cancel style id.
            clickGr.Tapped += Events.Bound(async (sender, e) =>
            {
                if (iPassOptions.StyleId == "passcode.page.cancel.label")
                {
                    cancelPasscode(false);
                    return;
                }

                // Eight entries: index 0 removes the passcode, and indices 1 to 7 offer 4 to 10
                // digits.
                var len = 8;
                var currentPos = -1;
                // currentPos is the menu index of the current length; for example, SecretLength 6
                // gives 3, which is the "6" entry. A length below minLength marks no entry.
                if (SecretLength >= minLength)
                {
                    currentPos = SecretLength - minLength;
                }

                string[] options = new string[len];
                for (int i = 0; i < len; i++)
                {
                    if (i == 0)
                        options[i] = TranslationData.SETTING_PASSCODE_NO_PASSCODE;
                    else
                    {
                        // Each entry text starts with its digit count, which the selection code
                        // below parses back.
                        options[i] = (i + minLength).ToString() + " " + TranslationData.PASS_OPTIONS_ITEM_TEXT;
                        if (i == currentPos)
                        {
                            options[i] += "  √";
                        }
                    }
                }
                // The chosen entry text is returned; an empty value or the cancel text leaves
                // everything unchanged.
                var length = await KMessage.EditActionAsync(string.Empty, TranslationData.PASS_OPTIONS_CANCEL, null, options);
                if (!string.IsNullOrEmpty(length) && !string.Equals(length, TranslationData.PASS_OPTIONS_CANCEL))
                {
                    // Choosing no passcode resets the stored passcode, zeroes Secret and
                    // SecretLength, and completes the page with NoValidate.
                    if (length.Equals(TranslationData.SETTING_PASSCODE_NO_PASSCODE))
                    {
                        passcodeService.reset();
                        this.Secret = string.Empty;
                        this.SecretLength = 0;
                        SetResult(Response.NoValidate);
                    }
                    else
                    {
                        // The length is read from the first two characters of the entry text; for
                        // example, "4 ..." gives "4 ", which trims to 4, and "10 ..." gives 10.
                        this.SecretLength = Convert.ToInt32(length.Substring(0, 2).Trim());

                        // The flow restarts at its new-entry step for the target; Validate and
                        // Initialize both fall to the Initialize state.
                        if (iTarget == PasscodeTarget.PinSetup)
                        {
                            iState = State.PinSetup;
                            changeTitle(TranslationData.PIN_SETUP);
                        }
                        else if (iTarget == PasscodeTarget.Change)
                        {
                            iState = State.ChangeNew;
                            changeTitle(TranslationData.PASS_NEW);
                        }
                        else
                        {
                            iState = State.Initialize;
                            changeTitle(TranslationData.PASS_NEW);
                        }
                        // enteredInit must come before the resets, because it reallocates the
                        // digit arrays for the new length; the resets then clear the circles.
                        enteredInit();
                        resetPrevValue();
                        reset();
                    }
                }
            }, this);

            iPassOptions.HorizontalOptions = LayoutOptions.Center;
            iPassOptions.TextColor = getTextColor();
            iPassOptions.FontSize = 14;
            iPassOptions.GestureRecognizers.Add(clickGr);
            // Hidden by default. The Initialize target shows it at once, and the change flow shows
            // it after the old passcode is verified.
            iPassOptions.IsVisible = false;

            // entered label
            enteredInit();

            // instruction label
            CachedImage image = Layout.Image();
            image.Aspect = Aspect.AspectFit;

            string instructionValue = TranslationData.PASS_ENTER;

            // Validate picks its text by biometric state, and the other targets ask for a new, old
            // or PIN entry.
            switch (iTarget)
            {
                case PasscodeTarget.Validate:
                    if(FingerPrintEnabled)
                    {
                        instructionValue = DC.GetAppPackage().CommonConstant.PasscodeBioValidateDescription;
                    }else
                    {
                        instructionValue = DC.GetAppPackage().CommonConstant.PasscodeValidateDescription;
                    }
                    break;
                case PasscodeTarget.Initialize:
                    instructionValue = TranslationData.PASS_NEW;
                    break;
                case PasscodeTarget.Change:
                    instructionValue = TranslationData.PASS_OLD;
                    break;
                case PasscodeTarget.PinSetup:
                    instructionValue = TranslationData.PIN_NEW;
                    break;
            }

            iInstruction = KUI.Label("passcode.page.instruction", instructionValue);
            iInstruction.HorizontalOptions = LayoutOptions.Center;
            iInstruction.HorizontalTextAlignment = TextAlignment.Center;
            iInstruction.TextColor = getTextColor();

            // Hidden until ValidateForAccess is set true.
            this.iCancelKey = CreateCancelButton();
            iCancelKey.IsVisible = false;

            // The countdown title and number stay hidden until ValidateForAccess or
            // fingerprint-only mode shows them.
            this.iTimeOutTitle = KUI.Label(string.Empty, TranslationData.PASS_PLACE_FINGERPRINT_TIME_OUT);
            iTimeOutTitle.HorizontalOptions = LayoutOptions.Center;
            iTimeOutTitle.TextColor = getTextColor();
            this.iTimeOutTitle.IsVisible = false;

            this.iTimeOut = KUI.Label(string.Empty);
            this.iTimeOut.HorizontalOptions = LayoutOptions.Center;
            this.iTimeOut.TextColor = Color.Red;
            this.iTimeOut.IsVisible = false;
            this.iTimeOut.FontSize = 32;

            // keyboard
            iKeyboard = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                RowSpacing = 8,
                ColumnSpacing = 8,
                BackgroundColor = Color.Transparent,
            };

            // Three columns of KEY_W and four rows of KEY_H give the 3 by 4 keypad.
            GridLength len = new GridLength(KEY_W, GridUnitType.Absolute);
            for (int i = 0; i < 3; i++)
            {
                iKeyboard.ColumnDefinitions.Add(new ColumnDefinition { Width = len });
            }

            len = new GridLength(KEY_H, GridUnitType.Absolute);
            for (int i = 0; i < 4; i++)
            {
                iKeyboard.RowDefinitions.Add(new RowDefinition { Height = len });
            }

            // 1~9
            int NUMBER_KEY = 9;  // 1~9
            // Digits 1 to 9 fill the first three rows left to right; for example, digit 5 has i =
            // 4, so it goes to column 1, row 1.
            for (int i = 0; i < NUMBER_KEY; i++)
            {
                var key = getKey(i + 1);
                iKeyboard.Children.Add(key, i % 3, i / 3);
            }

            // backspace
            var bKey = getKey(-1);
            // Backspace sends -1 and shows only an icon, since getKey gives negative keys no text;
            // it sits at the right of the bottom row.
            bKey.Image = (FileImageSource)ImageSource.FromFile(DC.GetAppPackage().CommonConstant.PasscodeBackIcon);
            iKeyboard.Children.Add(bKey, 2, 3);

            // 0
            var zKey = getKey(0);
            iKeyboard.Children.Add(zKey, 1, 3);

            // passcode key (FingerFrint or Cancel/Back)
            IFingerPrintKey = getKey(-2);
            // The -2 key takes column 0 of the bottom row, next to zero at column 1; Android uses
            // a smaller font for its text.
            if (Device.RuntimePlatform == Device.Android)
            {
                IFingerPrintKey.FontSize = 12;
            }

            switch (iTarget)
            {
                // On Validate the key always shows an image, the disabled fingerprint image when
                // biometrics are off, and it is clickable only when biometrics are on.
                case PasscodeTarget.Validate:                    
                    IFingerPrintKey.IsEnabled = FingerPrintEnabled;
                    IFingerPrintKey.Image = (FileImageSource)ImageSource.FromFile(FingerPrintEnabled ? "fingerprint.png" : "fingerprint_disabled.png");
                    break;

                case PasscodeTarget.Initialize:
                    iPassOptions.IsVisible = true;
                    break;

                case PasscodeTarget.Change:
                case PasscodeTarget.PinSetup:
                    iPassOptions.IsVisible = false;
                    IFingerPrintKey.Text = TranslationData.CANCEL;
                    break;
            }

            iKeyboard.Children.Add(IFingerPrintKey, 0, 3);

            // Get current passcode digit sequence
            if (iTarget == PasscodeTarget.Validate || iTarget == PasscodeTarget.Change)
            {
                // Overwrites the -1 array from enteredInit with the stored digits, so the Change
                // step compares the entry against them; each character goes through Int32.Parse,
                // which throws on any non-digit character.
                this.iCachings = Secret.ToCharArray().Select(e => Int32.Parse(e.ToString())).ToArray();
            }

            // arrange
            var backgroundImage = Layout.StackLayout();
            var backgroundStack = new StackLayout { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            backgroundStack.Children.Add(image);
            var backgroundLayout = backgroundStack;

            var centerLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 25
            };
            centerLayout.Children.Add(this.iInstruction);
            centerLayout.Children.Add(this.iCircles);

            var keyLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Spacing = 25,
            };
            keyLayout.Children.Add(iKeyboard);
            keyLayout.Children.Add(iPassOptions);
            keyLayout.Children.Add(new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 100,
                Children =
                {
                    iCancelKey
                }
            });
            keyLayout.Children.Add(iTimeOutTitle);
            keyLayout.Children.Add(iTimeOut);

            var screenHeight = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Height;

            RelativeLayout mainLayout = new RelativeLayout {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = DC.GetAppPackage().CommonConstant.PasscodeBackgroundColor,
                };
            // The top area is full width and as tall as a quarter of the screen height or the icon
            // size, whichever is larger; for example, height 800 and icon size 120 give 200.
            mainLayout.Children.Add(backgroundLayout,
                                  Constraint.RelativeToParent(unused => 0),
                                  Constraint.RelativeToParent(unused => 0),
                                  Constraint.RelativeToParent(parent => parent.Width),
                                  Constraint.RelativeToParent(unused => Math.Max(screenHeight/4, DC.GetAppPackage().CommonConstant.ScreenIconSize)));

            // Placed below the top of the top area by the icon size divided by 1.4.
            mainLayout.Children.Add(backgroundImage,
                                   Constraint.RelativeToParent(unused => 0),
                                   Constraint.RelativeToView(backgroundLayout, (layout, view) => view.Y + DC.GetAppPackage().CommonConstant.ScreenIconSize / 1.4 ),
                                   Constraint.RelativeToParent(parent => parent.Width));

            // The instruction and the circles start 10 units below the top area's height, which is
            // 210 in the example above.
            mainLayout.Children.Add(centerLayout,
                                   Constraint.RelativeToParent(unused => 0),
                                   Constraint.RelativeToParent(unused => Math.Max(screenHeight/4, DC.GetAppPackage().CommonConstant.ScreenIconSize) + 10),
                                   Constraint.RelativeToParent(parent => parent.Width));

            // The keypad follows the centre block with a gap equal to the smaller of that block's
            // height and KEY_H.
            mainLayout.Children.Add(keyLayout,
                                    Constraint.RelativeToParent(_ => 0),
                                    Constraint.RelativeToView(centerLayout, (layout, view) => view.Y + view.Height + Math.Min(view.Height, KEY_H) ),
                                    Constraint.RelativeToParent(parent => parent.Width));

            // The scroll view lets the fixed-size keypad be reached on short screens.
            var scrollMainLayout = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = DC.GetAppPackage().CommonConstant.PasscodeBackgroundColor,
                Content = mainLayout
            };

            // Fills any space below the scroll view with the same background color.
            BoxView colorPadding = new BoxView()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = DC.GetAppPackage().CommonConstant.PasscodeBackgroundColor
            };

            var pageLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                BackgroundColor = DC.GetAppPackage().CommonConstant.PasscodeBackgroundColor,
                Children =
                {
                    scrollMainLayout,
                    colorPadding
                }
            };

            // final set
            Content = pageLayout;
            BackgroundColor = DC.GetAppPackage().CommonConstant.PasscodeBackgroundColor;
            BackgroundInputTransparent = false;
            Padding = new Thickness(0);
        }

        /// <summary>
        /// Admin app package types use a fixed blue, and every other type uses TEXT_COLOR.
        /// </summary>
        private Color getTextColor()
        {
            if(Cyteno.Core.Services.Device.Info.AppPackageType.IsAdminOrPelririoAdminApp())
            {
                return com.cyrodor.Access.CyroDor.Color.BlueText;
            }
            return TEXT_COLOR;
        }

        /// <summary>
        /// Called by the length label when it carries the cancel id, by the buttons from
        /// CreateCancelButton, and by the countdown with timeout set to true.
        /// </summary>
        public void cancelPasscode(bool timeout = false)
        {
            // The result and the pop run on a background task. The result is set first, as the
            // pop runs OnDisappearing, which would set None. The page is not closed with
            // animation.
            _ = Task.Run(async () =>
            {
                SetResult(timeout ? Response.Timeout : Response.IDLE);
                await PopupNavigation.Instance.PopAsync(this, false);
            });
        }

        /// <summary>
        /// Setting false only stores the flag and does not restore the keypad; setting true
        /// switches the page to biometric-only entry.
        /// </summary>
        public bool FingerFrintOnly
        {
            get
            {
                return iFingerPrintOnly;
            }
            set
            {
                iFingerPrintOnly = value;

                if (!iFingerPrintOnly)
                    return;

                // Goes through the FingerPrintEnabled setter, so the flag still drops to false
                // when the device lacks support; the title set by that setter is then replaced by
                // the instruction text below.
                FingerPrintEnabled = true;

                // No digits are entered in this mode, so the circles are hidden.
                iCircles.IsVisible = false;

                if(iBuildingAccess != null)
                {
                    // With a building access, the instruction names the building system's domain
                    // through the format string and is centred both ways.
                    iInstruction.Text = string.Format(TranslationData.PASS_BIO_DESCRIPTION, iBuildingAccess.CardSystem.BuildingSystem.Domain);
                    iInstruction.VerticalOptions = LayoutOptions.Center;
                    iInstruction.HorizontalOptions = LayoutOptions.Center;
                    iInstruction.VerticalTextAlignment = TextAlignment.Center;
                    iInstruction.HorizontalTextAlignment = TextAlignment.Center;
                }else
                {
                    iInstruction.Text = TranslationData.PASS_PLACE_FINGERPRINT;
                }

                iInstruction.IsVisible = true;
                iPassOptions.IsVisible = false;

                iKeyboard.RowSpacing = 16.666666666666668;

                // The keypad is rebuilt with two controls in the middle column: the fingerprint
                // key at row 1 and a new cancel button at row 2.
                iKeyboard.Children.Clear();
                iKeyboard.Children.Add(IFingerPrintKey, 1, 1);

                var cancelKey = CreateCancelButton();

                iKeyboard.Children.Add(cancelKey, 1, 2);

                // The countdown labels are shown here; the timer itself starts each time
                // showFingerprint runs in this mode.
                iTimeOutTitle.IsVisible = true;

                iTimeOut.IsVisible = true;
            }
        }

        /// <summary>
        /// Each call creates a separate button, and clicking any of them cancels the page with the
        /// IDLE result.
        /// </summary>
        private Button CreateCancelButton()
        {
            var cancelKey = new Button
            {
                Text = TranslationData.CANCEL,
                BackgroundColor = Color.White,
                TextColor = Color.Black,
                FontSize = 12,
                Margin = new Thickness(0, 10),
                BorderRadius = 10
            };

            cancelKey.Clicked += Events.BoundSync((sender, e) => { cancelPasscode(); }, this);
            return cancelKey;
        }

        /// <summary>
        /// Setting true shows the cancel button and the countdown labels, while setting false does
        /// not hide them; the countdown starts in OnAppearing.
        /// </summary>
        public bool ValidateForAccess
        {
            get
            {
                return iValidateForAccess;
            }
            set
            {
                iValidateForAccess = value;

                if (iValidateForAccess)
                {
                    iCancelKey.IsVisible = true;
                    iTimeOutTitle.IsVisible = true;
                    iTimeOut.IsVisible = true;
                }
                updateTitle();
            }
        }

        /// <summary>
        /// Passes the given text through Translate before showing it.
        /// </summary>
        private void changeTitle(string key)
        {
            iInstruction.Text = Translate(key);
        }

        /// <summary>
        /// Runs only once the instruction label exists and only for the Validate target; other
        /// targets keep the titles set by their flows.
        /// </summary>
        private void updateTitle()
        {
            if (iInstruction == null)
                return;

            if (iTarget != PasscodeTarget.Validate)
                return;

            // For access checks, fingerprint-only takes priority over biometrics enabled, which
            // takes priority over the plain open-door text.
            if (ValidateForAccess)
            {
                if (FingerFrintOnly)
                {
                    changeTitle(TranslationData.PASS_PLACE_FINGERPRINT);
                }else if(FingerPrintEnabled)
                {
                    changeTitle(TranslationData.PASS_BIO_OPEN_DOOR);
                }else
                {
                    changeTitle(TranslationData.PASS_OPEN_DOOR);
                }
            }
            else
            {
                changeTitle(FingerPrintEnabled ?
                    DC.GetAppPackage().CommonConstant.PasscodeBioValidateDescription : DC.GetAppPackage().CommonConstant.PasscodeValidateDescription);
            }
        }

        //////////////////////////////////////////////////////////////////////
        // For passcode value change
        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Current the prev value.
        /// </summary>
        protected void currentToPrev()
        {
            // Copies the first entry into iCachings so the confirmation step can compare against
            // it with isPasscodeMatched; both arrays must hold SecretLength elements.
            for (int i = 0; i < this.SecretLength; i++)
            {
                iCachings[i] = iValues[i];
            }
        }

        /// <summary>
        /// Currents the value.
        /// </summary>
        /// <returns>The value.</returns>
        private string currentValue()
        {
            // Joins the digits in order; for example, [1, 2, 3, 4] gives "1234". It is read only
            // once all SecretLength slots are filled, so no -1 marker is included.
            string pass = string.Empty;
            for (int i = 0; i < this.SecretLength; i++)
            {
                pass += iValues[i].ToString();
            }
            return pass;
        }

        //////////////////////////////////////////////////////////////////////
        // Page Event listener
        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Raises the appearing event.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // The Bluetooth timeout is switched on while the page is shown and switched off again
            // in OnDisappearing.
            DC.Instance.setBluetoothTimeout(true);

            // The biometric prompt opens by itself only in the Validate state and once per
            // appearance, since OnDisappearing clears iFingerPrintShown.
            if (iState == State.Validate && FingerPrintEnabled)
            {
                if (!iFingerPrintShown)
                {
                    await showFingerprint();
                }
            }

            // Starts the ten-second countdown that cancels with Timeout if no result arrives.
            if (ValidateForAccess)
            {
                StartTimer();
            }
        }

        /// <summary>
        /// Raises the disappearing event.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            iFingerPrintShown = false;

            DC.Instance.setBluetoothTimeout(false);

            // A still-pending result means no flow finished, so the page completes with None and
            // any code awaiting Result resumes.
            if (this.Result.Status == TaskStatus.WaitingForActivation)
            {
                SetResult(Response.None);
            }
        }

        //////////////////////////////////////////////////////////////////////
        // Layout
        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Enteredes the init.
        /// </summary>
        private void enteredInit()
        {
            // circles
            double height = 20;
            double marginCircle = 20;

            // Both arrays are reallocated to SecretLength and filled with -1, the marker for an
            // empty slot, so any first entry held in iCachings is lost.
            iValues = new int[this.SecretLength];
            iCachings = new int[this.SecretLength];

            for (int i = 0; i < this.SecretLength; i++)
            {
                iValues[i] = -1;
                iCachings[i] = -1;
            }

            if (iCircles == null)
            {
                iCircles = new PasscodeCircles
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.Transparent
                };
            }

            // Once the wrong-entry shake ends, the circles are cleared.
            iCircles.Shaked = () =>
            {
                iCircles.Reset();
            };

            // The width covers each circle plus a margin on both sides of each; for example, 6
            // digits give 6 * 20 + 7 * 20 = 260.
            double circleW = this.SecretLength * height + (this.SecretLength + 1) * marginCircle;
            double screenW = Cyteno.Core.Services.Device.Info.ScreenInformation.Size.Width;
            // On a narrower screen the width is clamped, and circle size and margin shrink by the
            // same amount; for example, width 240 with 6 digits gives 240 / 13, about 18.5 each.
            if (circleW > screenW)
            {
                circleW = screenW;
                height = marginCircle = screenW / (this.SecretLength + this.SecretLength + 1);
            }

            iCircles.WidthRequest = circleW;
            iCircles.HeightRequest = height;
            iCircles.MarginCircle = marginCircle;
            iCircles.Count = this.SecretLength;
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <returns>The key.</returns>
        /// <param name="index">Index.</param>
        private Button getKey(int index)
        {
            // Digits show their number, while the negative keys (-1 backspace, -2 fingerprint or
            // cancel) get no text; the index is carried in CommandParameter and read back in
            // keyPressed.
            var key = new Button
            {
                BorderColor = Color.DarkGray,
                BorderWidth = 0.5,
                BackgroundColor = Color.Transparent,
                Text = index >= 0 ? index.ToString() : string.Empty,
                FontSize = 18,
                TextColor = Color.DarkGray,
                CommandParameter = index,
            };
            key.Clicked += Events.BoundSync((sender, e ) => {keyPressed(sender, e); }, this);
            return key;
        }

        //////////////////////////////////////////////////////////////////////
        // Utilities
        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Gets the state from target.
        /// </summary>
        /// <returns>The state from target.</returns>
        private State getStateFromTarget()
        {
            // Validate and any target not listed map to the Validate state.
            State aState;
            switch (iTarget)
            {
                case PasscodeTarget.Initialize:
                    aState = PasscodePage.State.Initialize;
                    break;
                case PasscodeTarget.Change:
                    aState = PasscodePage.State.Change;
                    break;
                case PasscodeTarget.PinSetup:
                    aState = PasscodePage.State.PinSetup;
                    break;
                default:
                    aState = PasscodePage.State.Validate;
                    break;
            }
            return aState;
        }

        /// <summary>
        /// Determines whether passcode is matched.
        /// return true; false;
        /// </summary>
        /// <returns>True, if passcode matched was ised, false otherwise.</returns>
        protected bool isPasscodeMatched()
        {
            // Compares length and each element in order; in the confirm steps iCachings holds the
            // first entry, and in the Change step it holds the stored digits.
            return iValues.SequenceEqual(iCachings);
        }

        //////////////////////////////////////////////////////////////////////
        // For passcode update
        //////////////////////////////////////////////////////////////////////

        private void onInitPasscode( )
        {
            // Two steps: the first full entry is kept and the title asks for a repeat, then the
            // second entry is compared with it.
            switch (iState)
            {
                case State.Initialize:
                    // copy current value to prev
                    currentToPrev();
                    // move to again
                    changeTitle(TranslationData.PASS_REPEAT);
                    reset();
                    iState = State.InitializeConfirm;
                    break;
                case State.InitializeConfirm:
                    if (isPasscodeMatched())
                    {
                        // On a match the entry becomes Secret, and the service's init result,
                        // converted to a Response, completes the page.
                        Secret = currentValue();

                        Response aResponse = passcodeService.initPasscode(Secret).ToResponse();
                        SetResult(aResponse);
                    }
                    else
                    {
                        // A mismatch shakes the circles and clears both entries, so the flow
                        // starts again at the first step.
                        iCircles.Wrong();

                        changeTitle(TranslationData.PASS_NEW);
                        iState = State.Initialize;
                        resetPrevValue();
                        reset();
                    }
                    break;
            }
        }

        /// <summary>
        /// Changes the passcode.
        /// </summary>
        /// <param name="newPasscode">New passcode.</param>
        private void changePasscode(string newPasscode)
        {
            // The old passcode is read again from the service, and the new one passed on is the
            // Secret property, which onChangePasscode sets from the confirmed entry just before
            // the call.
            var pass =  passcodeService.getPasscode();
            string oldPasscode = pass.Secret;

            Response aResponse = passcodeService.changePasscode(oldPasscode, Secret).ToResponse();
            SetResult(aResponse);
        }

        private void onChangePasscode()
        {
            // Three steps: verify the stored passcode, enter a new one, then confirm it.
            switch (iState)
            {
                case State.Change:
                    // The old passcode matched, so iCachings is cleared to hold the new first
                    // entry and the length label appears so a different length can be chosen.
                    if (isPasscodeMatched())
                    {
                        iState = State.ChangeNew;
                        changeTitle(TranslationData.PASS_NEW);
                        resetPrevValue();

                        iPassOptions.IsVisible = true;
                    }
                    else
                    {
                        iCircles.Wrong();
                    }
                    // Runs on both outcomes, so a wrong old passcode only clears the entry and
                    // stays in the Change state.
                    reset();
                    break;
                case State.ChangeNew:
                    iPassOptions.IsVisible = true;

                    // Keeps the new entry for the confirmation step, which compares against it.
                    currentToPrev();
                    // move to again
                    changeTitle(TranslationData.PASS_REPEAT);
                    reset();
                    iState = State.ChangeConfirm;
                    break;
                case State.ChangeConfirm:
                    // A match stores the new passcode through the service; a mismatch returns to
                    // the new-entry step with both entries cleared.
                    if (isPasscodeMatched())
                    {
                        Secret = currentValue();
                        changePasscode(Secret);
                    }
                    else
                    {
                        iCircles.Wrong();
                        changeTitle(TranslationData.PASS_NEW);
                        iState = State.ChangeNew;
                        resetPrevValue();
                        reset();
                    }
                    break;
            }
        }

        /// <summary>
        /// Initialization of pin setup
        /// </summary>
        private void onPinSetup()
        {
            // Same two-step shape as onInitPasscode, but on a match no service call is made here:
            // the new PIN is left in Secret and the page completes through onSuccess.
            switch (iState)
            {
                case State.PinSetup:
                    // copy current value to prev
                    currentToPrev();
                    // move to again
                    changeTitle(TranslationData.CONFIRM_PIN_NEW);
                    reset();
                    iState = State.PinSetupConfirm;	// Not State.Change
                    break;
                case State.PinSetupConfirm:
                    if (isPasscodeMatched())
                    {
                        Secret = currentValue();
                        onSuccess();
                    }
                    else
                    {
                        iCircles.Wrong();

                        changeTitle(TranslationData.PIN_NEW);
                        iState = State.PinSetup;
                        resetPrevValue();
                        reset();
                    }
                    break;
            }
        }

        /// <summary>
        /// Processes the passcode
        /// Validate Passcode
        /// </summary>
        private void onValidatePasscode()
        {
            (Response response, int wrongCount) = passcodeService.verifyPasscode(currentValue()).ToResponse();

            // The service checks the entry and returns the response with a count of wrong tries;
            // only Verified and Locked are handled, and any other response leaves the filled
            // circles as they are.
            switch (response)
            {
                case Response.Verified:
                    onSuccess();
                    break;
                case Response.Locked:
                    iCircles.Wrong();

                    reset();

                    // The warning appears once wrongCount exceeds 5, for example at 6, with
                    // wrongCount and the constant 10 as format arguments; the alert is not
                    // awaited.
                    if (wrongCount > 5)
                    {
                        Loading.AlertAsync(string.Format(TranslationData.PASS_WRONG_WARNING, wrongCount, 10), TranslationData.WARNING, TranslationData.OK, false, true, "ic_info.png");
                    }
                    break;
            }
        }

        //////////////////////////////////////////////////////////////////////
        // Event Handler
        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Keies the pressed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private async void keyPressed(object sender, EventArgs e)
        {
            // The key index comes back from CommandParameter, and the circles' FilledCount is the
            // position of the next digit.
            var button = sender as Button;
            var index = Int32.Parse(button.CommandParameter.ToString());
            int filledCount = iCircles.FilledCount;

            switch (index)
            {
                case -1:    //backspace
                    {
                        // With nothing entered, backspace does nothing. Otherwise the last slot is
                        // cleared by writing the index itself, -1; for example, 3 filled becomes 2
                        // and iValues[2] becomes -1.
                        if (filledCount <= 0)
                            break;

                        filledCount--;
                        iCircles.FilledCount = filledCount;
                        iValues[filledCount] = index;
                    }
                    break;

                case -2:    // FingerPrint
                    {
                        // Outside Validate, or with biometrics off, the same key acts as cancel
                        // and completes the page with IDLE without popping it here.
                        if (iTarget == PasscodeTarget.Validate && FingerPrintEnabled)
                        {
                            await showFingerprint();
                        }
                        else
                        {
                            SetResult(Response.IDLE);
                        }
                    }
                    break;
                default:    //0~9
                    {
                        // Digits pressed after the entry is full are ignored.
                        if (filledCount >= this.SecretLength)
                        {
                            break;
                        }

                        iValues[filledCount] = index;
                        filledCount++;

                        iCircles.FilledCount = filledCount;

                        // The last digit runs the target's handler right away; for example, the
                        // sixth digit of a six-digit entry.
                        if (filledCount == this.SecretLength)
                        {
                            onPasscodeFilled();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Raises the back button pressed event.
        /// </summary>
        /// <returns><c>true</c>, if back button pressed was ised, <c>false</c> otherwise.</returns>
        protected override bool OnBackButtonPressed()
        {
            // Closes the whole app and returns true, so the back press is not handled further by
            // the popup.
            Lifecycle.CloseApp();
            return true;
        }

        /// <summary>
        /// Is called when a pass code is validated successful
        /// also use when set new passcode to decive successful
        /// </summary>
        private void onSuccess()
        {
            bool isface = false;
            // Any error from the face check is treated as not face.
            try
            {
                isface = bioService.isFace();
            }
            catch (Exception)
            {

            }

            // For face recognition the result waits for the app to become active again, polling
            // every 100 ms up to 21 times; if it stays inactive, count ends at -1 and no result is
            // set here.
            if (isface)
            {
                Task.Run(async () =>
                {
                    int count = 20;

                    while (!Lifecycle.GetInstance().appIsActive())
                    {
                        await Task.Delay(100);
                        count--;
                        if (count < 0)
                            break;
                    }

                    if (count >= 0)
                        SetResult(Response.Verified);
                });
            }
            else
            {
                SetResult(Response.Verified);
            }            
        }

        /// <summary>
        /// Reset verify passcode view (example: wrong or change state)
        /// </summary>
        private void reset()
        {
            // Clears only the current entry and the circles; the first entry in iCachings is kept
            // for the confirmation step.
            resetCurrentValue();
            iCircles.Reset();
        }

        /// <summary>
        /// Resets the current value.
        /// */
        private void resetCurrentValue()
        {
            for (int i = 0; i < this.SecretLength; i++)
            {
                iValues[i] = -1;
            }
        }

        /// <summary>
        /// Resets the prev value.
        /// */
        private void resetPrevValue()
        {
            // After this, a new first entry must be given before any confirmation can match.
            for (int i = 0; i < this.SecretLength; i++)
            {
                iCachings[i] = -1;
            }
        }

        /// <summary>
        /// called by reach sum of pincode
        /// process with target when sum of pincode is reached
        /// </summary>
        private void onPasscodeFilled()
        {
            // Each target has its own flow, and iState tells that handler which step the entry
            // belongs to.
            switch (iTarget)
            {
                case PasscodeTarget.Initialize:
                    onInitPasscode();
                    break;
                case PasscodeTarget.PinSetup:
                    onPinSetup();
                    break;
                case PasscodeTarget.Change:
                    onChangePasscode();
                    break;
                case PasscodeTarget.Validate:
                    {
                        onValidatePasscode();
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the instruction.
        /// </summary>
        /// <param name="text">Text.</param>
        public void SetIntruction(string text)
        {
            // Blank text leaves the instruction unchanged; otherwise the text is set as a
            // translation key rather than as display text.
            if (!text.IsNullOrWhiteSpace())
            {
                iInstruction.TranslateKey = text;
            }
        }

        /// <summary>
        /// Shows the fingerprint.
        /// </summary>
        /// <returns>The fingerprint.</returns>
        private async Task showFingerprint()
        {
            // In fingerprint-only mode each prompt starts its own countdown.
            if (FingerFrintOnly)
            {
                StartTimer();
            }

            try
            {
                // Set before the prompt so that OnAppearing does not open a second one while the
                // flag stays true.
                iFingerPrintShown = true;
                var res = (await bioService.verify(TranslationData.BIO_AUTHENTICATION_TITLE, TranslationData.BIO_AUTHENTICATION_DESCRIPTION, true)).ToResponse();
                if (res == Response.Verified)
                {
                    onSuccess();
                }
                else
                {
                    // A failed prompt completes the page only in fingerprint-only mode; otherwise
                    // the keypad stays for passcode entry.
                    if (FingerFrintOnly)
                    {
                        this.SetResult(res);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from the biometric service are logged and the page stays open.
                Log.Exception("PasscodePage", "Fingerprint got exception", e);
            }
        }

        private void StartTimer()
        {
            // Ticks once a second starting from 10: the first tick shows 9 and the tenth shows 0.
            // Ticking continues while the count is above zero and Result is still pending.
            int count = 10;
            Xamarin.Forms.Device.StartTimer(new TimeSpan(0, 0, 1), () =>
            {
                iTimeOut.Text = (--count).ToString();
                if (count > 0 && this.Result != null && !this.Result.IsCompleted && !this.Result.IsCanceled)
                {
                    return true;
                }

                //update result
                if (this.Result != null && !this.Result.IsCompleted && !this.Result.IsCanceled)
                {
                    cancelPasscode(true);
                }

                return false;
            });
        }

        /// <summary>
        /// Sets the result.
        /// </summary>
        /// <param name="response">Response.</param>
        public void SetResult(Response response)
        {
            // Each result set in this page goes through here, so the biometric service is disposed
            // before the base class completes Result.
            bioService.dispose();
            base.SetResult(response);
        }

        // Navigation Bar Init
        public void InitializeNavigationBar(Page page, CustomNavigationPage customNavigationPage)
        {
            // Clears IsDetailsRootPage on the given navigation page when the navigation bar is set
            // up for this page.
            customNavigationPage.IsDetailsRootPage = false;
        }
    }
}
