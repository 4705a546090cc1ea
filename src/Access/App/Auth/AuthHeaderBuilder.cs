/*
 * Builds an ItemInfo holding an authentication header value. With a token, only Description is
 * filled, from the token, udid and version. Without one, Title is filled from the credential
 * fields and a Base64 MD5 signature over those fields, the endpoint, the lower-cased method and
 * appSignature. Any exception is logged and yields null.
 */
using System;
using System.Collections.Generic;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Cyteno.Core.Utils;
using Resources;

namespace App.Auth
{
    public class AuthHeaderBuilder
    {
        protected const string PathSeparator = "/";
        protected const string PatchQuery = "?invoke=PATCH";
        protected const string PatchMethod = "patch";
        protected const string PutMethod = "put";

        private const string ResourceContextName = "ResourceContext";

        public virtual ItemInfo BuildHeaderToken(long accountKey, string loginKey, string udid, string pwd, string version,
            string appSignature, string endpoint, string method, string token)
        {
            try
            {
                ItemInfo headerToken = new ItemInfo();

                // The token path ignores accountKey, loginKey, pwd and appSignature and leaves
                // Title unset.
                if (!token.IsNullOrEmpty())
                {
                    headerToken.Description =
                        (token + StringTable.o() + udid + StringTable.o() + version)
                            .Base64Encode();

                    return headerToken;
                }

                // Logs the endpoint and method before they are rewritten below.
                Log.Debug(StringTable.P(), string.Format(StringTable.p(), new object[] { endpoint, method, accountKey, loginKey }));

                // An empty loginKey becomes a fixed value, so the joined fields keep their
                // positions.
                if (loginKey.IsNullOrEmpty())
                {
                    loginKey = StringTable.Q();
                }

                // For one particular method value, a suffix is appended to the endpoint at most
                // once, and the method is swapped before signing.
                if (string.Equals(method, StringTable.q()))
                {
                    if (endpoint.IndexOf(StringTable.R()) == -1)
                    {
                        endpoint += StringTable.R();
                    }

                    method = StringTable.r();
                }

                // Drops the first character when the endpoint starts with the separator, so both
                // forms sign alike.
                if (endpoint.StartsWith(StringTable.o(), StringComparison.CurrentCultureIgnoreCase))
                {
                    endpoint = endpoint.Remove(0, 1);
                }

                string param1 = accountKey + StringTable.o() + loginKey + StringTable.o()
                                    + udid + StringTable.o() + pwd + StringTable.o() + version;
                // ToLower makes the method's case irrelevant. A null method or endpoint throws and
                // ends in the catch.
                string param2 = MD5.GetMd5String(param1 + StringTable.o() + endpoint + StringTable.o() + method.ToLower() + StringTable.S() + appSignature).Base64Encode();

                // The joined fields and their signature are encoded together a second time.
                headerToken.Title = (param1 + StringTable.o() + param2).Base64Encode();

                return headerToken;
            }
            catch (Exception e)
            {
                Log.Exception(StringTable.P(), StringTable.s(), e);
            }

            // Callers must handle null from any failure.
            return null;
        }
    }
}
