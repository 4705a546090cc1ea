// Stand-in for AndroidX.Biometric (BiometricManager, BiometricPrompt), AndroidX.Fragment's
// FragmentActivity and DialogFragment, LayoutInflater, and AndroidX.Biometric's fingerprint dialog
// fragment, as the app head calls them. This machine has no biometric hardware: the manager
// says so, and a prompt ends at once with the "no hardware" error, as on such a device.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Biometric
{
    public class BiometricManager : Java.Lang.Object
    {
        public const int BiometricSuccess = 0;
        public const int BiometricErrorHwUnavailable = 1;
        public const int BiometricErrorNoneEnrolled = 11;
        public const int BiometricErrorNoHardware = 12;

        BiometricManager() { }

        public static BiometricManager From(Context context) => new BiometricManager();

        public int CanAuthenticate(int authenticators) => BiometricErrorNoHardware;
    }

    public class BiometricPrompt : Java.Lang.Object
    {
        public const int ErrorHwUnavailable = 1;
        public const int ErrorTimeout = 3;
        public const int ErrorCanceled = 5;
        public const int ErrorUserCanceled = 10;
        public const int ErrorHwNotPresent = 12;
        public const int ErrorNegativeButton = 13;

        readonly AuthenticationCallback callback;

        public BiometricPrompt(AndroidX.Fragment.App.FragmentActivity activity, AuthenticationCallback callback)
        {
            this.callback = callback;
        }

        public bool IsCancelled { get; private set; }

        /// <summary>There is no sensor to ask: the callback gets the "no hardware" error.</summary>
        public void Authenticate(PromptInfo info)
        {
            callback.OnAuthenticationError(ErrorHwNotPresent, new Java.Lang.String("No biometric hardware"));
        }

        public void CancelAuthentication() => IsCancelled = true;

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationError(int errorCode, Java.Lang.ICharSequence errString) { }
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
            public virtual void OnAuthenticationFailed() { }
        }

        public class AuthenticationResult : Java.Lang.Object
        {
        }

        public class PromptInfo : Java.Lang.Object
        {
            public string Title { get; private set; }
            public string Description { get; private set; }
            public string NegativeButtonText { get; private set; }

            public class Builder : Java.Lang.Object
            {
                readonly PromptInfo info = new PromptInfo();

                public Builder SetTitle(string title) { info.Title = title; return this; }
                public Builder SetDescription(string description) { info.Description = description; return this; }
                public Builder SetNegativeButtonText(string text) { info.NegativeButtonText = text; return this; }
                public PromptInfo Build() => info;
            }
        }
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Android.App.Activity
    {
    }

    public class Fragment : Java.Lang.Object
    {
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
    }

    public class DialogFragment : Fragment
    {
    }
}

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);
    }
}

namespace AndroidX.Biometric
{
    /// <summary>The fingerprint dialog of AndroidX.Biometric: its view is a plain layout.</summary>
    public class FingerprintDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new Android.Widget.LinearLayout(inflater.Context);
    }
}

namespace AndroidX.Core.Hardware.Fingerprint
{
    /// <summary>The fingerprint manager: this machine has no sensor, so no authentication starts and no callback comes.</summary>
    public class FingerprintManagerCompat : Java.Lang.Object
    {
        FingerprintManagerCompat() { }

        public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat();

        public bool IsHardwareDetected => false;

        public bool HasEnrolledFingerprints => false;

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString) { }
            public virtual void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString) { }
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
            public virtual void OnAuthenticationFailed() { }
        }

        public sealed class CryptoObject : Java.Lang.Object
        {
            public CryptoObject(Javax.Crypto.Cipher cipher) { Cipher = cipher; }
            public Javax.Crypto.Cipher Cipher { get; }
        }

        public sealed class AuthenticationResult : Java.Lang.Object
        {
            public AuthenticationResult(CryptoObject crypto) { CryptoObject = crypto; }
            public CryptoObject CryptoObject { get; }
        }
    }
}

namespace Javax.Crypto
{
    public class BadPaddingException : Java.Security.GeneralSecurityException
    {
        public BadPaddingException(string message) : base(message) { }
    }

    public class IllegalBlockSizeException : Java.Security.GeneralSecurityException
    {
        public IllegalBlockSizeException(string message) : base(message) { }
    }

    /// <summary>A cipher made from a .NET transform (the key lives in the keystore on a device).</summary>
    public class Cipher : Java.Lang.Object
    {
        readonly System.Security.Cryptography.ICryptoTransform transform;

        public Cipher(System.Security.Cryptography.ICryptoTransform transform) { this.transform = transform; }

        public byte[] DoFinal(byte[] input)
        {
            try
            {
                return transform.TransformFinalBlock(input, 0, input.Length);
            }
            catch (System.Security.Cryptography.CryptographicException e)
            {
                throw new BadPaddingException(e.Message);
            }
        }
    }
}

namespace Java.Security
{
    public class GeneralSecurityException : Java.Lang.Exception
    {
        public GeneralSecurityException(string message) : base(message) { }
    }
}
