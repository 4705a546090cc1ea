// Stand-in for the trust-process (root detection) SDK binding Com.Cyrodor.ST, which the app head's
// platform service (AppServiceDroid) calls and which is not in the tree. It looks at this
// machine: the device counts as rooted when the process runs as root or an su binary is on the path.
using System;
using System.IO;
using System.Linq;
using Android.Content;

namespace Com.Cyrodor.ST.Wrapper
{
    /// <summary>Receives the result of a trust check: true when the device is rooted.</summary>
    public abstract class STCallBack : Java.Lang.Object
    {
        protected STCallBack() { }

        public abstract void Invoke(bool p0);
    }
}

namespace Com.Cyrodor.ST
{
    public class TrustProcessService : Java.Lang.Object
    {
        static readonly string[] suPaths = { "/system/bin/su", "/system/xbin/su", "/sbin/su", "/su/bin/su" };

        public void Check(Context context, Wrapper.STCallBack callback)
        {
            var rooted = Environment.UserName == "root" || suPaths.Any(File.Exists);
            callback.Invoke(rooted);
        }
    }
}
