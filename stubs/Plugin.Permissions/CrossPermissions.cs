// Stand-in for Plugin.Permissions (the package is not served here). This host has no permission
// prompt: a permission is Unknown until requested, and a request is granted. There is no settings
// app to open.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum PermissionStatus
    {
        Denied,
        Disabled,
        Granted,
        Restricted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new();

        Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new();

        bool OpenAppSettings();
    }
}

namespace Plugin.Permissions
{
    public abstract class BasePermission
    {
        public abstract string Name { get; }
    }

    public class LocationAlwaysPermission : BasePermission
    {
        public override string Name => "LocationAlways";
    }

    public class LocationWhenInUsePermission : BasePermission
    {
        public override string Name => "LocationWhenInUse";
    }

    public static class CrossPermissions
    {
        private static readonly Lazy<IPermissions> iCurrent = new Lazy<IPermissions>(() => new PermissionsImplementation());

        public static IPermissions Current => iCurrent.Value;
    }

    internal class PermissionsImplementation : IPermissions
    {
        private readonly Dictionary<string, PermissionStatus> iStatus = new Dictionary<string, PermissionStatus>();

        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new()
        {
            lock (iStatus)
                return Task.FromResult(iStatus.TryGetValue(new T().Name, out var status) ? status : PermissionStatus.Unknown);
        }

        public Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new()
        {
            lock (iStatus)
                iStatus[new T().Name] = PermissionStatus.Granted;
            return Task.FromResult(PermissionStatus.Granted);
        }

        public bool OpenAppSettings()
        {
            return false;
        }
    }
}
