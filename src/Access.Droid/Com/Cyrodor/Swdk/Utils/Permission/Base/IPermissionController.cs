/*
 * Declares a Java-bound permission controller that exposes a fragment object, asks for permissions
 * as a Kotlin suspend call, receives the result callback and can be closed.
 */
using Android.Runtime;
using Kotlin;
using Kotlin.Coroutines;

namespace Com.Cyrodor.Swdk.Utils.Permission.Base
{
    [Register ("com/cyrodor/swdk/utils/permission/base/IPermissionController", "", "Com.Cyrodor.Swdk.Utils.Permission.Base.IPermissionControllerInvoker")]
    public interface IPermissionController : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        Java.Lang.Object Fragment
        {
            // Typed as plain java.lang.Object in the signature, so callers must cast the fragment
            // to the type they expect.
            [Register ("getFragment", "()Ljava/lang/Object;", "GetGetFragmentHandler:Com.Cyrodor.Swdk.Utils.Permission.Base.IPermissionControllerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
            get;
        }
        [Register ("close", "()V", "GetCloseHandler:Com.Cyrodor.Swdk.Utils.Permission.Base.IPermissionControllerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void Close ();

        /// <summary>
        /// Has the same argument shape as Android's permission result callback: a request code, the
        /// permission names and a parallel array of grant results.
        /// </summary>
        [Register ("onResult", "(I[Ljava/lang/String;[I)V", "GetOnResult_IarrayLjava_lang_String_arrayIHandler:Com.Cyrodor.Swdk.Utils.Permission.Base.IPermissionControllerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        void OnResult (int requestCode, string[] permissions, int[] grantResults);

        /// <summary>
        /// Suspend form: the returned object is either the result or the coroutine suspension
        /// marker, with the outcome then delivered through p2.
        /// </summary>
        [Register ("requestPermissions", "(I[Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetRequestPermissions_IarrayLjava_lang_String_Lkotlin_coroutines_Continuation_Handler:Com.Cyrodor.Swdk.Utils.Permission.Base.IPermissionControllerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        Java.Lang.Object RequestPermissions (int requestId, string[] permissions, IContinuation p2);
    }
}
