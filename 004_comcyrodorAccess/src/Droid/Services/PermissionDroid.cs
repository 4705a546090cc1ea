using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Utils;
using Xamarin.Forms;
using AndroidX.Core.Content;
using Cyteno.Core.Services;
using AndroidX.Core.App;
using D;
using a;

namespace com.cyrodor.Access.Droid.Services
{
    public class PermissionDroid : PermissionBase
    {
        const string TAG = "[com.cyrodor.Access.Droid.Services.PermissionsDroid]";
        const int PERMISSION_CODE = 245;
        IList<string> iRequestedPermissions;
        IDictionary<PermissionKind, PermissionStatus> iResults;

        void add(string permission, IList<string> list)
        {
            if (hasInManifest(permission))
            {
                list.Add(permission);
            }
        }

        protected override PermissionStatus doCheckStatus(PermissionKind permission)
        {
            var names = getManifestNames(permission);

            if (names == null)
                return PermissionStatus.Granted;

            if (names.Count == 0)
                return PermissionStatus.Denied;

            var activity = Xamarin.Forms.Forms.Context as Android.App.Activity;

            if (activity == null)
                return PermissionStatus.Denied;

            for (int i = 0, count = names.Count; i < count; i++)
            {
                if (AndroidX.Core.Content.ContextCompat.CheckSelfPermission(activity, names[i]) == Android.Content.PM.Permission.Denied)
                {
                    return PermissionStatus.Unknown;
                }
            }

            return PermissionStatus.Granted;
        }

        protected override IDictionary<PermissionKind, PermissionStatus> doRequest(params PermissionKind[] permissions)
        {
            iResults = new Dictionary<PermissionKind, PermissionStatus>();

            int count = permissions.Length;
            var activity = Xamarin.Forms.Forms.Context as Android.App.Activity;

            if (activity == null)
            {
                for (int i = 0; i < count; i++)
                {
                    var p = permissions[i];

                    if (!iResults.ContainsKey(p))
                    {
                        iResults.Add(p, PermissionStatus.Denied);
                    }
                }

                return iResults;
            }

            var list = new List<string>();

            for (int i = 0; i < count; i++)
            {
                var p = permissions[i];

                if (CheckStatus(p) == PermissionStatus.Granted)
                {
                    iResults.Add(p, PermissionStatus.Granted);
                }
                else
                {
                    var names = getManifestNames(p);

                    if (names.Count == 0)
                    {
                        iResults.Add(p, PermissionStatus.Denied);
                    }
                    else
                    {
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
                var resultsProxy = new Dictionary<PermissionKind, PermissionStatus>();
                AndroidX.Core.App.ActivityCompat.RequestPermissions(activity, list.ToArray(), PERMISSION_CODE);
                return resultsProxy;
            }
        }

        protected override bool doShowRequest(PermissionKind permission)
        {
            var current = Xamarin.Forms.Forms.Context as Android.App.Activity;
            var names = getManifestNames(permission);

            if (current == null || names == null)
            {
                return false;
            }

            for (int i = 0, count = names.Count; i < count; i++)
            {
                if (AndroidX.Core.App.ActivityCompat.ShouldShowRequestPermissionRationale(current, names[i]))
                {
                    return true;
                }
            }

            return false;
        }

        private IList<string> getManifestNames(PermissionKind permission)
        {
            IList<string> list = new List<string>();

            switch (permission)
            {
                case PermissionKind.Bluetooth:
                    add(Android.Manifest.Permission.Bluetooth, list);
                    add(Android.Manifest.Permission.BluetoothAdmin, list);
                    add(Android.Manifest.Permission.BluetoothConnect, list);
                    add(Android.Manifest.Permission.BluetoothAdvertise, list);
                    add(Android.Manifest.Permission.BluetoothScan, list);
                    break;

                case PermissionKind.Camera:
                    add(Android.Manifest.Permission.Camera, list);
                    break;

                case PermissionKind.LocationWhenInUse:
                    add(Android.Manifest.Permission.AccessCoarseLocation, list);
                    add(Android.Manifest.Permission.AccessFineLocation, list);
                    break;

                case PermissionKind.Phone:
                    add(Android.Manifest.Permission.ReadPhoneState, list);
                    add(Android.Manifest.Permission.CallPhone, list);
                    add(Android.Manifest.Permission.ReadCallLog, list);
                    add(Android.Manifest.Permission.WriteCallLog, list);
                    add(Android.Manifest.Permission.AddVoicemail, list);
                    add(Android.Manifest.Permission.UseSip, list);
                    add(Android.Manifest.Permission.ProcessOutgoingCalls, list);
                    break;

                case PermissionKind.StorageRead:
                    add(Android.Manifest.Permission.ReadExternalStorage, list);
                    add(Android.Manifest.Permission.WriteExternalStorage, list);
                    break;

                default:
                    return null;
            }

            return list;
        }

        private static PermissionKind getName(string permission)
        {
            switch (permission)
            {
                case Android.Manifest.Permission.Bluetooth:
                case Android.Manifest.Permission.BluetoothAdmin:
                    return PermissionKind.Bluetooth;

                case Android.Manifest.Permission.Camera:
                    return PermissionKind.Camera;

                case Android.Manifest.Permission.AccessCoarseLocation:
                case Android.Manifest.Permission.AccessFineLocation:
                    return PermissionKind.LocationWhenInUse;

                case Android.Manifest.Permission.ReadPhoneState:
                case Android.Manifest.Permission.CallPhone:
                case Android.Manifest.Permission.ReadCallLog:
                case Android.Manifest.Permission.WriteCallLog:
                case Android.Manifest.Permission.AddVoicemail:
                case Android.Manifest.Permission.UseSip:
                case Android.Manifest.Permission.ProcessOutgoingCalls:
                    return PermissionKind.Phone;

                case Android.Manifest.Permission.ReadExternalStorage:
                case Android.Manifest.Permission.WriteExternalStorage:
                    return PermissionKind.StorageRead;

                default:
                    return PermissionKind.Unknown;
            }
        }

        private bool hasInManifest(string permission)
        {
            try
            {
                if (iRequestedPermissions != null)
                {
                    return iRequestedPermissions.Any((r) => r.Equals(permission, StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    var activity = Xamarin.Forms.Forms.Context as Android.App.Activity;

                    if (activity == null)
                    {
                        return false;
                    }

                    var info = activity.PackageManager.GetPackageInfo(activity.PackageName, Android.Content.PM.PackageInfoFlags.Permissions);

                    if (info == null)
                    {
                        return false;
                    }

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
                Log.Debug(TAG, "Unable to check manifest for permission: " + ex);
            }

            return false;
        }
    }
}
