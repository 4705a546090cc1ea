/*
 * Declares the server-side DESFire reducer contract, which inherits the BLE reducer and base
 * reducer members and adds three string-taking calls that each return a ServerResponse model:
 * command decryption, data encryption and authentication processing.
 */
using Android.Runtime;
using Com.Cyrodor.Swdk.Desfire.Contracts;

namespace Com.Cyrodor.Swdk.Desfire.Contracts
{
    /// <summary>
    /// Listing IDesfireReducer beside IBleDesfireReducer repeats an inherited interface; C# accepts
    /// this and the member set stays the same.
    /// </summary>
    [Register ("com/cyrodor/swdk/desfire/contracts/IServerDesfireReducer", "", "Com.Cyrodor.Swdk.Desfire.Contracts.IServerDesfireReducerInvoker")]
    public interface IServerDesfireReducer : Android.Runtime.IJavaObject, IBleDesfireReducer, IDesfireReducer, System.IDisposable, Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// Unlike the byte-array members inherited from the reducers, these take a Java string and
        /// return a model object instead of raw bytes.
        /// </summary>
        [Register ("decryptCommand", "(Ljava/lang/String;)Lcom/cyrodor/swdk/desfire/internal/model/server/ServerResponse;", "GetDecryptCommand_Ljava_lang_String_Handler:Com.Cyrodor.Swdk.Desfire.Contracts.IServerDesfireReducerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        Com.Cyrodor.Swdk.Desfire.Internal.Model.Server.ServerResponse DecryptCommand (string apduHexStr);

        [Register ("encryptData", "(Ljava/lang/String;)Lcom/cyrodor/swdk/desfire/internal/model/server/ServerResponse;", "GetEncryptData_Ljava_lang_String_Handler:Com.Cyrodor.Swdk.Desfire.Contracts.IServerDesfireReducerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        Com.Cyrodor.Swdk.Desfire.Internal.Model.Server.ServerResponse EncryptData (string data);

        [Register ("processAuth", "(Ljava/lang/String;)Lcom/cyrodor/swdk/desfire/internal/model/server/ServerResponse;", "GetProcessAuth_Ljava_lang_String_Handler:Com.Cyrodor.Swdk.Desfire.Contracts.IServerDesfireReducerInvoker, com.cyrodor.wallet.authV2.binding.Droid")]
        Com.Cyrodor.Swdk.Desfire.Internal.Model.Server.ServerResponse ProcessAuth (string apduHexStr);
    }
}
