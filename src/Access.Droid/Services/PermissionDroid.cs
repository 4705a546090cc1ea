/*
 * Maps the app's abstract PermissionType values to Android manifest permission names, and checks,
 * requests and explains those permissions against the current Xamarin.Forms activity.
 * getManifestNames builds each type's name list, keeping only names that hasInManifest finds in
 * the package's declared permissions. That list is read once and cached. doCheckStatus, doRequest
 * and doShowRequest all resolve the activity from Forms.Context and fall back to Denied or false
 * when there is none. doRequest answers at once for permissions it can settle itself and hands the
 * rest to ActivityCompat.RequestPermissions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Utils;
using Xamarin.Forms;
using AndroidX.Core.Content;
using Cyteno.Core.Services;
using AndroidX.Core.App;
using Platform;
using App.Platform;

namespace com.cyrodor.Access.Droid.Services
{
    public class PermissionDroid : PermissionServiceBase
    {
        /// <summary>
        /// Log tag used when the manifest lookup throws.
        /// </summary>
        const string TAG = "[com.cyrodor.Access.Droid.Services.PermissionsDroid]";
        /// <summary>
        /// Request code passed to ActivityCompat.RequestPermissions so the activity's
        /// permission-result callback can recognise this request.
        /// </summary>
        const int PERMISSION_CODE = 245;
        /// <summary>
        /// Cache of the package's declared permissions, filled by the first hasInManifest lookup
        /// that reaches the package info; null until then.
        /// </summary>
        IList<string> iRequestedPermissions;
        /// <summary>
        /// Replaced with a new dictionary at the start of every doRequest call.
        /// </summary>
        IDictionary<PermissionType, PermissionResult> iResults;

        /// <summary>
        /// Appends the name only when the app declares it, so lists hold just the permissions
        /// Android could grant.
        /// </summary>
        void add(string permission, IList<string> list)
        {
            if (hasInManifest(permission))
            {
                list.Add(permission);
            }
        }

        protected override PermissionResult doCheckStatus(PermissionType permission)
        {
            var names = getManifestNames(permission);

            // A null list means the type has no Android mapping, so it is treated as needing no
            // permission.
            if (names == null)
                return PermissionResult.Granted;

            // The type is mapped but none of its names are declared, so Android can never grant
            // it.
            if (names.Count == 0)
                return PermissionResult.Denied;

            var activity = Xamarin.Forms.Forms.Context as Android.App.Activity;

            if (activity == null)
                return PermissionResult.Denied;

            for (int i = 0, count = names.Count; i < count; i++)
            {
                if (AndroidX.Core.Content.ContextCompat.CheckSelfPermission(activity, names[i]) == Android.Content.PM.Permission.Denied)
                {
                    // One denied name is enough, and it reports Unknown rather than Denied. For
                    // example, Location with coarse granted and fine denied returns Unknown.
                    return PermissionResult.Unknown;
                }
            }

            return PermissionResult.Granted;
        }

        protected override IDictionary<PermissionType, PermissionResult> doRequest(params PermissionType[] permissions)
        {
            iResults = new Dictionary<PermissionType, PermissionResult>();

            int count = permissions.Length;
            var activity = Xamarin.Forms.Forms.Context as Android.App.Activity;

            // Without an activity nothing can be asked, so every requested type is Denied. The
            // ContainsKey check lets a type passed twice be added only once.
            if (activity == null)
            {
                for (int i = 0; i < count; i++)
                {
                    var p = permissions[i];

                    if (!iResults.ContainsKey(p))
                    {
                        iResults.Add(p, PermissionResult.Denied);
                    }
                }

                return iResults;
            }

            var list = new List<string>();

            for (int i = 0; i < count; i++)
            {
                var p = permissions[i];

                // Types already granted, or undeclared in the manifest, get a final answer here.
                // Only the remaining ones contribute names to the system request.
                if (CheckStatus(p) == PermissionResult.Granted)
                {
                    iResults.Add(p, PermissionResult.Granted);
                }
                else
                {
                    var names = getManifestNames(p);

                    if (names.Count == 0)
                    {
                        iResults.Add(p, PermissionResult.Denied);
                    }
                    else
                    {
                        // Names from several types are merged into one system dialog request.
                        list.AddRange(names);
                    }
                }
            }

            if (list.Count == 0)
            {
                return iResults;
            }
            else
            {
                // The request runs asynchronously, so the returned dictionary holds only the
                // answers decided above. Types sent to the system have no entry.
                AndroidX.Core.App.ActivityCompat.RequestPermissions(activity, list.ToArray(), PERMISSION_CODE);
                return iResults;
            }
        }

        protected override bool doShowRequest(PermissionType permission)
        {
            var current = Xamarin.Forms.Forms.Context as Android.App.Activity;
            var names = getManifestNames(permission);

            // An unmapped type, or a missing activity, never shows a rationale.
            if (current == null || names == null)
            {
                return false;
            }

            for (int i = 0, count = names.Count; i < count; i++)
            {
                // True as soon as any one name of the type calls for a rationale.
                if (AndroidX.Core.App.ActivityCompat.ShouldShowRequestPermissionRationale(current, names[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// From Android O the app must be allowed to install unknown apps; when it is not, the
        /// settings page for it is opened, where the device has one. The callback gets whether it
        /// is allowed now.
        /// </summary>
        public override void requestReadUnKownAppPermission(Action<bool> callback)
        {
            var activity = Xamarin.Forms.Forms.Context as Android.App.Activity;

            // When the check can't be made (no activity) or isn't needed (below API 26 or already
            // allowed), the callback gets true at once.
            if (activity == null || (int)Android.OS.Build.VERSION.SdkInt < 26 || activity.PackageManager.CanRequestPackageInstalls())
            {
                callback?.Invoke(true);
                return;
            }

            var intent = new Android.Content.Intent(Android.Provider.Settings.ActionManageUnknownAppSources,
                Android.Net.Uri.Parse("package:" + activity.PackageName));
            // Starting only when some activity resolves the intent avoids an
            // ActivityNotFoundException on devices without that settings page. The callback still
            // gets false because the user has not changed anything yet.
            if (intent.ResolveActivity(activity.PackageManager) != null)
            {
                activity.StartActivity(intent);
            }
            callback?.Invoke(false);
        }

        private IList<string> getManifestNames(PermissionType permission)
        {
            // Returns null for types outside the switch, and an empty list when none of a type's
            // names are declared. For example, Camera without the camera permission in the
            // manifest yields an empty list.
            IList<string> list = new List<string>();

            switch (permission)
            {
                case PermissionType.Bluetooth:
                    add(Android.Manifest.Permission.Bluetooth, list);
                    add(Android.Manifest.Permission.BluetoothAdmin, list);
                    add(Android.Manifest.Permission.BluetoothConnect, list);
                    add(Android.Manifest.Permission.BluetoothAdvertise, list);
                    add(Android.Manifest.Permission.BluetoothScan, list);
                    break;

                case PermissionType.Camera:
                    add(Android.Manifest.Permission.Camera, list);
                    break;

                case PermissionType.Location:
                    add(Android.Manifest.Permission.AccessCoarseLocation, list);
                    add(Android.Manifest.Permission.AccessFineLocation, list);
                    break;

                case PermissionType.Phone:
                    add(Android.Manifest.Permission.ReadPhoneState, list);
                    add(Android.Manifest.Permission.CallPhone, list);
                    add(Android.Manifest.Permission.ReadCallLog, list);
                    add(Android.Manifest.Permission.WriteCallLog, list);
                    add(Android.Manifest.Permission.AddVoicemail, list);
                    add(Android.Manifest.Permission.UseSip, list);
                    add(Android.Manifest.Permission.ProcessOutgoingCalls, list);
                    break;

                case PermissionType.Storage:
                    add(Android.Manifest.Permission.ReadExternalStorage, list);
                    add(Android.Manifest.Permission.WriteExternalStorage, list);
                    break;

                default:
                    return null;
            }

            return list;
        }

        /// <summary>
        /// Reverse mapping from a manifest name to its type. Of the Bluetooth names, only Bluetooth
        /// and BluetoothAdmin are listed, so the other three return Unknown, as does any unlisted
        /// name.
        /// </summary>
        private static PermissionType getName(string permission)
        {
            switch (permission)
            {
                case Android.Manifest.Permission.Bluetooth:
                case Android.Manifest.Permission.BluetoothAdmin:
                    return PermissionType.Bluetooth;

                case Android.Manifest.Permission.Camera:
                    return PermissionType.Camera;

                case Android.Manifest.Permission.AccessCoarseLocation:
                case Android.Manifest.Permission.AccessFineLocation:
                    return PermissionType.Location;

                case Android.Manifest.Permission.ReadPhoneState:
                case Android.Manifest.Permission.CallPhone:
                case Android.Manifest.Permission.ReadCallLog:
                case Android.Manifest.Permission.WriteCallLog:
                case Android.Manifest.Permission.AddVoicemail:
                case Android.Manifest.Permission.UseSip:
                case Android.Manifest.Permission.ProcessOutgoingCalls:
                    return PermissionType.Phone;

                case Android.Manifest.Permission.ReadExternalStorage:
                case Android.Manifest.Permission.WriteExternalStorage:
                    return PermissionType.Storage;

                default:
                    return PermissionType.Unknown;
            }
        }

        private bool hasInManifest(string permission)
        {
            try
            {
                if (iRequestedPermissions != null)
                {
                    // Case-insensitive match against the cached list.
                    return iRequestedPermissions.Any((r) => r.Equals(permission, StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    var activity = Xamarin.Forms.Forms.Context as Android.App.Activity;

                    if (activity == null)
                    {
                        return false;
                    }

                    // Reads the package's declared permissions through PackageManager, using the
                    // Permissions flag so RequestedPermissions is filled.
                    var info = activity.PackageManager.GetPackageInfo(activity.PackageName, Android.Content.PM.PackageInfoFlags.Permissions);

                    if (info == null)
                    {
                        return false;
                    }

                    // Cached only here, so a null RequestedPermissions leaves the cache null and
                    // the next call queries the package again.
                    iRequestedPermissions = info.RequestedPermissions;

                    if (iRequestedPermissions == null)
                    {
                        return false;
                    }

                    return iRequestedPermissions.Any((r) => r.Equals(permission, StringComparison.InvariantCultureIgnoreCase));
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookup is logged and counts as not declared.
                Log.Debug(TAG, "Unable to check manifest for permission: " + ex);
            }

            return false;
        }
    }
}
