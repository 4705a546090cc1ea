/*
 * Adapts the SDK's AbsSwdkCallback, Kotlin function and DESFire data-getter types to .NET
 * delegates. MyWrapperCallback routes each Invoke arity: a non-null error goes to onError and
 * skips the result, otherwise the matching onResult overload gets the values with a null error.
 * The concrete callbacks override the overloads for their result shape and cast the Java values to
 * .NET types. They then call the stored action with either the value and null, or a fallback value
 * and the error converted by toErrorDetail. A null action is ignored.
 */
using System;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Entities;
using Com.Cyrodor.Swdk.Authv2kit.Wrapper.Callback;
using com.cyrodor.wallet.authV2.Droid.Services.Utils;

namespace com.cyrodor.wallet.authV2.Droid.Services
{
    /// <summary>
    /// Reports only success or failure: the action gets null on a one-value result and the mapped
    /// error otherwise.
    /// </summary>
    public class SwdkErrorCallback : MyWrapperCallback
    {
        private const string TAG = "SwdkErrorCallback";
        private readonly Action<Models.ErrorDetailV2> _action;

        public SwdkErrorCallback(Action<Models.ErrorDetailV2> action)
        {
            _action = action;
        }

        protected override void onError(ErrorDetailV2 error)
        {
            _action?.Invoke(error.toErrorDetail());
        }

        protected override void onResult(Java.Lang.Object v1, ErrorDetailV2 error)
        {
            _action?.Invoke(null);
        }
    }

    /// <summary>
    /// On success the raw Java value is cast straight to T.
    /// </summary>
    public class SwdkCallback<T> : MyWrapperCallback where T : Java.Lang.Object
    {
        private readonly Action<T, Models.ErrorDetailV2> _action;

        public SwdkCallback(Action<T, Models.ErrorDetailV2> action)
        {
            _action = action;
        }

        protected override void onResult(Java.Lang.Object v1, ErrorDetailV2 error)
        {
            _action?.Invoke((T)v1, null);
        }

        protected override void onError(ErrorDetailV2 error)
        {
            // On failure the value is left at its default.
            _action?.Invoke(default, error.toErrorDetail());
        }
    }

    /// <summary>
    /// Runs the action on the parameterless result only; it does not override onError, so a
    /// reported error never reaches the action.
    /// </summary>
    public class SwdkActionCallback : MyWrapperCallback
    {
        private readonly Action _action;

        public SwdkActionCallback(Action action)
        {
            _action = action;
        }

        protected override void onResult()
        {
            _action?.Invoke();
        }
    }

    /// <summary>
    /// The fallback on error is false, so callers must check the error to tell a failure from a
    /// false result.
    /// </summary>
    public class SwdkCallbackBoolean : MyWrapperCallback
    {
        private readonly Action<bool, Models.ErrorDetailV2> _action;

        public SwdkCallbackBoolean(Action<bool, Models.ErrorDetailV2> action)
        {
            _action = action;
        }

        protected override void onResult(Java.Lang.Object v1, ErrorDetailV2 error)
        {
            _action?.Invoke((bool)v1, null);
        }

        protected override void onError(ErrorDetailV2 error)
        {
            _action?.Invoke(false, error.toErrorDetail());
        }
    }

    public class SwdkCallbackString : MyWrapperCallback
    {
        private readonly Action<string, Models.ErrorDetailV2> _action;

        public SwdkCallbackString(Action<string, Models.ErrorDetailV2> action)
        {
            _action = action;
        }

        protected override void onResult(Java.Lang.Object v1, ErrorDetailV2 error)
        {
            _action?.Invoke((string)v1, null);
        }

        protected override void onError(ErrorDetailV2 error)
        {
            _action?.Invoke(null, error.toErrorDetail());
        }
    }

    /// <summary>
    /// Uses -1 as the value when the call fails.
    /// </summary>
    public class SwdkCallbackLong : MyWrapperCallback
    {
        private readonly Action<long, Models.ErrorDetailV2> _action;

        public SwdkCallbackLong(Action<long, Models.ErrorDetailV2> action)
        {
            _action = action;
        }

        protected override void onResult(Java.Lang.Object v1, ErrorDetailV2 error)
        {
            _action?.Invoke((long)v1, null);
        }

        protected override void onError(ErrorDetailV2 error)
        {
            _action?.Invoke(-1, error.toErrorDetail());
        }
    }

    /// <summary>
    /// Takes a three-value result; on failure all three strings are empty rather than null.
    /// </summary>
    public class SwdkCallbackFileWriter : MyWrapperCallback
    {
        private readonly Action<string, string, string, Models.ErrorDetailV2> _action;

        public SwdkCallbackFileWriter(Action<string, string, string, Models.ErrorDetailV2> action)
        {
            _action = action;
        }

        protected override void onResult(Java.Lang.Object v1, Java.Lang.Object v2, Java.Lang.Object v3, ErrorDetailV2 error)
        {
            _action?.Invoke((string)v1, (string)v2, (string)v3, null);
        }

        protected override void onError(ErrorDetailV2 error)
        {
            _action?.Invoke("", "", "", error.toErrorDetail());
        }
    }

    /// <summary>
    /// Takes a two-value result made of a string and a flag; on failure these become an empty
    /// string and false.
    /// </summary>
    public class SwdkCallbackDeviceStateChange : MyWrapperCallback
    {
        private readonly Action<string, bool, Models.ErrorDetailV2> _action;

        public SwdkCallbackDeviceStateChange(Action<string, bool, Models.ErrorDetailV2> action)
        {
            _action = action;
        }

        protected override void onResult(Java.Lang.Object v1, Java.Lang.Object v2, ErrorDetailV2 error)
        {
            _action?.Invoke((string)v1, (bool)v2, null);
        }

        protected override void onError(ErrorDetailV2 error)
        {
            _action?.Invoke("", false, error.toErrorDetail());
        }
    }

    public abstract class MyWrapperCallback : AbsSwdkCallback
    {
        /// <summary>
        /// The error is checked first, so a callback never receives both values and an error.
        /// </summary>
        public override void Invoke(Java.Lang.Object value1, Java.Lang.Object value2, Java.Lang.Object value3, ErrorDetailV2 error)
        {
            if (error != null)
            {
                onError(error);
                return;
            }

            onResult(value1, value2, value3, null);
        }

        public override void Invoke(Java.Lang.Object value1, Java.Lang.Object value2, ErrorDetailV2 error)
        {
            if (error != null)
            {
                onError(error);
                return;
            }

            onResult(value1, value2, null);
        }

        /// <summary>
        /// Used by the one-value callbacks. For example, a Boolean result with a null error goes to
        /// SwdkCallbackBoolean.onResult and reaches the action as (true, null).
        /// </summary>
        public override void Invoke(Java.Lang.Object value1, ErrorDetailV2 error)
        {
            if (error != null)
            {
                onError(error);
                return;
            }

            onResult(value1, null);
        }

        /// <summary>
        /// The parameterless form has no error argument and goes to onResult() with no check.
        /// </summary>
        public override void Invoke()
        {
            onResult();
        }

        /// <summary>
        /// Empty defaults let subclasses override just the overloads they need; calls to the others
        /// do nothing.
        /// </summary>
        protected virtual void onResult()
        {

        }

        protected virtual void onResult(Java.Lang.Object v1, ErrorDetailV2 error)
        {
        }

        protected virtual void onResult(Java.Lang.Object v1, Java.Lang.Object v2, ErrorDetailV2 error)
        {
        }

        protected virtual void onResult(Java.Lang.Object v1, Java.Lang.Object v2, Java.Lang.Object v3, ErrorDetailV2 error)
        {
        }

        /// <summary>
        /// Without an override, errors are dropped and the action is not called.
        /// </summary>
        protected virtual void onError(ErrorDetailV2 error)
        {
        }
    }
    /// <summary>
    /// Each constructor fills one invoker and leaves the other two null, so only the Invoke
    /// overload that matches the constructor used may be called.
    /// </summary>
    public class KtFunction : KtFunctionWrapper
    {
        private readonly Action<object> _invoker1;
        private readonly Func<object, object, object> _invoker2;
        private readonly Action<object, object, object, object> _invoker4;

        public KtFunction(Action<object> invoker)
        {
            _invoker1 = invoker;
        }

        public KtFunction(Func<object, object, object> invoker)
        {
            _invoker2 = invoker;
        }

        public KtFunction(Action<object, object, object, object> invoker)
        {
            _invoker4 = invoker;
        }

        public override void Invoke(Java.Lang.Object o1)
        {
            _invoker1.Invoke(o1);
        }

        public override Java.Lang.Object Invoke(Java.Lang.Object o1, Java.Lang.Object o2)
        {
            // The two-argument result is turned into a string with ToString before it goes back to
            // Java; a returned 42, for example, becomes "42".
            return _invoker2.Invoke(o1, o2).ToString();
        }

        public override void Invoke(Java.Lang.Object o1, Java.Lang.Object o2, Java.Lang.Object o3, Java.Lang.Object o4)
        {
            _invoker4.Invoke(o1, o2, o3, o4);
        }
    }

    /// <summary>
    /// Supplies the SDK with BLE DESFire data for a credential system id when asked; a null
    /// function yields null.
    /// </summary>
    public class BleDataGetter : DesfireDataGetter
    {
        private readonly Func<long, Com.Cyrodor.Swdk.Desfire.Internal.Model.BleDesfireData> OnInvoked;

        public BleDataGetter(Func<long, Com.Cyrodor.Swdk.Desfire.Internal.Model.BleDesfireData> onInvoked)
        {
            OnInvoked = onInvoked;
        }

        public override Com.Cyrodor.Swdk.Desfire.Internal.Model.BleDesfireData Invoke(long credentialSystemId)
        {
            return OnInvoked?.Invoke(credentialSystemId);
        }
    }
}
