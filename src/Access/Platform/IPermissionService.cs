/*
 * Checks and requests runtime permissions; Request takes several types at once and maps each one
 * to its result.
 */
using System.Collections.Generic;

namespace Platform
{
    public interface IPermissionService
    {
        PermissionResult CheckStatus(PermissionType permission);

        IDictionary<PermissionType, PermissionResult> Request(params PermissionType[] permissions);

        bool ShowRequest(PermissionType permission);

        void requestReadUnKownAppPermission(System.Action<bool> callback);
    }
}
