/*
 * A static access point for permissions that resolves the platform IPermissionService once, in the
 * static constructor, and forwards every call to it. If no implementation is registered the
 * constructor throws, so the first use of the class fails with a TypeInitializationException and
 * every later use fails the same way.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Platform
{
    public static class PermissionManager
    {
        static IPermissionService _ipermission;

        static readonly object _locker;

        static PermissionManager()
        {
            _ipermission = null;
            _locker = new object();
            if (_ipermission == null)
            {
                lock (_locker)
                {
                    if (_ipermission == null)
                    {
                        // Resolution happens during type initialization, so the platform service
                        // must be registered with DependencyService before anything touches
                        // PermissionManager.
                        _ipermission = DependencyService.Get<IPermissionService>();
                        if (_ipermission == null)
                        {
                            throw new System.Exception(NotImplementedMessages.INTERFACE_NOT_IMPLEMENTED);
                        }
                    }
                }
            }
        }

        public static PermissionResult CheckStatus(PermissionType permission)
        {
            return _ipermission.CheckStatus(permission);
        }

        public static IDictionary<PermissionType, PermissionResult> Request(params PermissionType[] permissions)
        {
            return _ipermission.Request(permissions);
        }

        public static bool ShowRequest(PermissionType permission)
        {
            return _ipermission.ShowRequest(permission);
        }
    }
}
