/*
 * A base permission service whose public CheckStatus, Request and ShowRequest calls each forward
 * to an overridable hook, leaving the actual permission checks to platform subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Platform;

namespace App.Platform
{
    /// <summary>
    /// The do* hooks throw NotImplementedMessages.FUNCTION_NOT_IMPLEMENTED unless a platform subclass overrides them;
    /// the public methods only forward to them.
    /// </summary>
    public class PermissionServiceBase : IPermissionService
    {
        public PermissionResult CheckStatus(PermissionType permission)
        {
            return doCheckStatus(permission);
        }

        protected virtual PermissionResult doCheckStatus(PermissionType permission) { throw new Exception(NotImplementedMessages.FUNCTION_NOT_IMPLEMENTED); }
        protected virtual IDictionary<PermissionType, PermissionResult> doRequest(params PermissionType[] permissions){ throw new Exception(NotImplementedMessages.FUNCTION_NOT_IMPLEMENTED); }
        protected virtual bool doShowRequest(PermissionType permission) { throw new Exception(NotImplementedMessages.FUNCTION_NOT_IMPLEMENTED); }
        /// <summary>
        /// Unlike the do* hooks, this method is public and takes a callback, so callers reach it
        /// directly rather than through a forwarding method. The base version throws.
        /// </summary>
        public virtual void requestReadUnKownAppPermission(Action<bool> callback) { throw new Exception(NotImplementedMessages.FUNCTION_NOT_IMPLEMENTED); }

        /// <summary>
        /// The params array is passed on as given, so a call with no arguments hands the hook an
        /// empty array.
        /// </summary>
        public IDictionary<PermissionType, PermissionResult> Request(params PermissionType[] permissions)
        {
            return doRequest(permissions);
        }

        public bool ShowRequest(PermissionType permission)
        {
            return doShowRequest(permission);
        }

    }
}
