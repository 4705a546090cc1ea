/*
 * Turns FingerprintManagerCompat callbacks into a Task<BiometricResult> that completes once. When
 * success comes with a cipher, it is checked by encrypting a fixed byte array, and a cipher error
 * gives Failed. With OnlyViberateWhenFail set, a failed attempt only vibrates and waits for
 * another try; otherwise it ends the task. An authentication error always ends it as Failed.
 */
using System;
using System.Threading.Tasks;

using AndroidX.Core.Hardware.Fingerprint;
using Com.Cyrodor.ST.Wrapper;
using Java.Interop;
using Java.Lang;
using Javax.Crypto;

using Cyteno.Core.Services;

using Platform;

namespace com.cyrodor.Access.Droid.Services.Fingerprint
{
    public class AuthenticationCallback : FingerprintManagerCompat.AuthenticationCallback
    {
        const string TAG = "[com.cyrodor.Access.Droid.Services.Fingerprint.AuthenticationCallback]";
        readonly byte[] SecretBytes = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        /// <summary>
        /// Every outcome goes through TrySetResult, so only the first result counts and later
        /// callbacks leave the task unchanged.
        /// </summary>
        readonly TaskCompletionSource<BiometricResult> iState = new TaskCompletionSource<BiometricResult>();
        bool iOnlyViberateWhenFail;

        /// <summary>
        /// Set this before scanning starts. When true, a non-matching finger vibrates the device
        /// and keeps the task pending so the user can retry.
        /// </summary>
        public bool OnlyViberateWhenFail
        {
            get
            {
                return iOnlyViberateWhenFail;
            }
            set
            {
                iOnlyViberateWhenFail = value;
            }
        }

        /// <summary>
        /// Callers await this task. It stays incomplete until success, an error, or a failed
        /// attempt while OnlyViberateWhenFail is false.
        /// </summary>
        public global::System.Threading.Tasks.Task<BiometricResult> Task => iState.Task;

        public AuthenticationCallback() : base()
        {
        }

        public override void OnAuthenticationFailed()
        {
            Log.Debug(TAG, "On Authentication Failed");
            ProcessFail();
        }

        void ProcessFail()
        {
            if (iOnlyViberateWhenFail)
            {
                com.cyrodor.Access.Utils.UtilsHelper.vibrate();
            }
            else
            {
                iState.TrySetResult(BiometricResult.Failed);
            }
        }

        public override void OnAuthenticationHelp(int helpMsgId, ICharSequence helpString)
        {
            Log.Debug(TAG, "On Authentication Help " + helpString);
        }

        public override void OnAuthenticationError(int errMsgId, ICharSequence errString)
        {
            Log.Debug(TAG, "On Authentication Error " + errString);
            ProcessFail();
            // ProcessFail may only vibrate, so the result is also set here to make an error always
            // complete the task.
            iState.TrySetResult(BiometricResult.Failed);
        }

        public override void OnAuthenticationSucceeded(FingerprintManagerCompat.AuthenticationResult result)
        {
            if (result.CryptoObject.Cipher != null)
            {
                try
                {
                    // DoFinal succeeds only if the authenticated key can be used, so a successful
                    // encryption confirms the fingerprint unlocked the cipher. The output itself
                    // is only logged.
                    byte[] encryptedData = result.CryptoObject.Cipher.DoFinal(SecretBytes);
                    iState.TrySetResult(BiometricResult.Authenticated);
                    Log.Privacy(TAG, "Fingerprint authentication succeeded, doFinal results: " + Convert.ToBase64String(encryptedData));
                }
                catch (BadPaddingException bpe)
                {
                    iState.TrySetResult(BiometricResult.Failed);
                    Log.Exception(TAG, "Failed to encrypt the data with the generated key. " + bpe.Message, bpe);
                }
                catch (IllegalBlockSizeException illegalBlockException)
                {
                    iState.TrySetResult(BiometricResult.Failed);
                    Log.Exception(TAG, "OnAuthenticationSucceeded", illegalBlockException);
                }
            }
            else
            {
                // No encryption associated with this fingerprint authentication
                iState.TrySetResult(BiometricResult.Authenticated);
                Log.Debug(TAG, "Fingerprint authentication succeeded.");
            }
        }
    }
}
