using Access.Sdk;
using com.cyrodor.Access.Models;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Button = Draritia.Core.UI.Controls.Button;
using Color = Xamarin.Forms.Color;
using Label = Draritia.Core.UI.Controls.Label;
using KUI = Draritia.Core.UI.Utils.UI;

namespace com.cyrodor.Access.UI.Pages.Passcode
{
    /// <summary>
    /// The fields of the passcode page (used by PasscodePage.cs).
    /// </summary>
    public partial class PasscodePage
    {
        /// <summary>
        /// Width and height of a keypad key, in layout units. No file gives their values: KEY_H is
        /// read off the fingerprint-only layout, whose row spacing 16.666666666666668 is KEY_H / 3;
        /// KEY_W is a guess (three keys and two 8-unit gaps, 256 units, fit the narrowest phones).
        /// </summary>
        private const double KEY_W = 80;
        private const double KEY_H = 50;

        private Color TEXT_COLOR;

        private PasscodeTarget iTarget;
        private State iState;
        private BuildingAccess iBuildingAccess;

        private Label iPassOptions;
        private Label iInstruction;
        private Label iTimeOutTitle;
        private Label iTimeOut;
        private Button iCancelKey;
        private Grid iKeyboard;
        private PasscodeCircles iCircles;

        /// <summary>
        /// The digits typed so far and the digits they are compared with, -1 for an empty slot.
        /// </summary>
        private int[] iValues;
        private int[] iCachings;

        private bool iFingerPrintEnabled;
        private bool iFingerPrintOnly;
        private bool iValidateForAccess;
        private bool iFingerPrintShown;

        /// <summary>
        /// The biometric prompt (the SDK's device capability service).
        /// </summary>
        private BiometricAuthService bioService => (BiometricAuthService)ServiceLocator.get<IDeviceCapability>();

        /// <summary>
        /// The views the page lays out (its name hides VisualElement.Layout here): the logo image at
        /// the top and the stack under it.
        /// </summary>
        private new static class Layout
        {
            public static CachedImage Image()
            {
                return new CachedImage();
            }

            public static Xamarin.Forms.StackLayout StackLayout()
            {
                return KUI.StackLayout();
            }
        }
    }
}
