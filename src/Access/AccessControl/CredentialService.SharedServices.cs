using System;
using System.Threading.Tasks;
using Access.Sdk;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Models;
using Platform;

namespace AccessControl
{
    partial class CredentialService
    {
        /// <summary>
        /// Services the credential and user calls share: the user photo upload.
        /// </summary>
        public class SharedServices
        {
            private static SharedServices current;

            public static SharedServices instance() => current ?? (current = new SharedServices());

            /// <summary>
            /// Uploads the photo at absPath as the user's avatar; the reply is the uploaded file's
            /// code, or the error.
            /// </summary>
            public async void uploadUserPhoto(long userId, string absPath, Action<string> completion)
            {
                try
                {
                    var code = await ManagerRegistry.MediaFiles.Upload(new MediaFile(absPath, System.IO.Path.GetExtension(absPath)));
                    var user = ManagerRegistry.Users.Get(userId);
                    if (user != null)
                    {
                        user.AvatarUrl = code;
                        await ManagerRegistry.Users.Set(user);
                    }
                    completion?.Invoke(new DataBody { Data = code }.toJson());
                }
                catch (Exception e)
                {
                    completion?.Invoke(new DataBody { Error = new ErrorDetail(e.GetType().Name, e.Message) }.toJson());
                }
            }
        }
    }
}
