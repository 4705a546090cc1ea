/*
 * Turns BiometricPrompt callbacks into a single BiometricResult passed to resultAction, which the
 * owner sets before authentication starts. Error codes are split into cancellations and failures,
 * and success reports Authenticated.
 */
using AndroidX.Biometric;
using Com.Cyrodor.ST.Wrapper;
using Java.Interop;
using Java.Lang;
using Cyteno.Core.Services;
using Xamarin.Forms;
using Platform;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Com.Cyrodor.ST.Wrapper;
using System;

namespace com.cyrodor.Access.Droid.Services.Biometric
{
    public class BioCallBack : BiometricPrompt.AuthenticationCallback
    {
        public Action<BiometricResult> resultAction { get; set; }

        public override void OnAuthenticationError(int errorCode, ICharSequence errString)
        {
            base.OnAuthenticationError(errorCode, errString);

            // User cancel, system cancel, the negative button and timeout all report Cancelled;
            // any other error code reports Failed.
            if (errorCode == BiometricPrompt.ErrorUserCanceled || errorCode == BiometricPrompt.ErrorCanceled
                 || errorCode == BiometricPrompt.ErrorNegativeButton || errorCode == BiometricPrompt.ErrorTimeout)
            {
                resultAction?.Invoke(BiometricResult.Cancelled);
                return;
            }
            else
            {
                resultAction?.Invoke(BiometricResult.Failed);
            }
        }

        /// <summary>
        /// Only error and success are overridden, so a rejected finger leaves the prompt open and
        /// nothing is reported until it ends.
        /// </summary>
        public override void OnAuthenticationSucceeded(BiometricPrompt.AuthenticationResult result)
        {
            base.OnAuthenticationSucceeded(result);
            resultAction?.Invoke(BiometricResult.Authenticated);
        }
    }
}
