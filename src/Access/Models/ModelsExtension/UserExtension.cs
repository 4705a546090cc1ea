/*
 * Helpers for a User's roles: ToRoleString builds a sorted, comma-separated label from the user's
 * role flags. The Is... checks test single flags, with a null user counting as having none, and
 * GetKey gives a role's key text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class UserExtension
    {
        public static string ToRoleString(this User user)
        {
            IList<string> roleNameList = new List<string>();
            foreach (string roleString in Enum.GetNames(typeof(UserRole)))
            {
                UserRole role = (UserRole)Enum.Parse(typeof(UserRole), roleString);
                // None, General, SubAdmin and Add_Organization are never listed by this loop.
                if (user.Role.HasFlag(role) && role != UserRole.None && role != UserRole.General && role != UserRole.SubAdmin && role != UserRole.Add_Organization)
                {
                    bool addingDeveloper = (role == UserRole.Developer);
                    bool addingAuthorizedAgreementSigner = (role == UserRole.Authorized_Agreement_Signer);
                    bool addingAdmin = role == UserRole.Admin;
                    bool userIsAdmin = user.Role.HasFlag(UserRole.Admin);

                    // For an admin, only Developer, Admin and Authorized_Agreement_Signer are
                    // listed; e.g. Admin with Card_Creator and Developer gives "Admin, Developer".
                    // A non-admin gets every other set flag.
                    if (addingDeveloper || addingAdmin || !userIsAdmin || addingAuthorizedAgreementSigner)
                    {
                        // Underscores become spaces, e.g. Card_Creator is shown as "Card Creator".
                        roleNameList.Add(role.ToString("G").Replace("_", " "));
                    }


                }
            }

            // This label is added from the ResetPelririo field, whether or not the Advanced_Installer
            // flag is set, so the name can appear twice when both are true.
            if (user.ResetPelririo)
            {
                roleNameList.Add(UserRole.Advanced_Installer.ToString().Replace("_", " "));
            }

            // Only empty here when no flag passed the filters and ResetPelririo is false.
            if (roleNameList.Count == 0) //everything else is general
            {
                roleNameList.Add(UserRole.General.ToString("G").Replace("_", " "));
            }

            // Sorted alphabetically, so the label order does not follow the enum's declaration
            // order.
            roleNameList = roleNameList.OrderBy(i => i).ToList();

            return string.Join(", ", roleNameList.ToArray());
        }

        public static bool IsSensorSupport(this User user)
        {
            return user.IsInstallerUpdateFirmare() || user.IsInstallerSyncConfig();
        }

        public static bool IsCyrodorAdvanceUser(this User user)
        {
            return user.CyrodorAdvanceUser;
        }

        /// <summary>
        /// HasFlag is true only when every bit of role is set in the user's Role.
        /// </summary>
        static bool doCheckRole(User user, UserRole role)
        {
            if (user != null)
            {
                var userRole = user.Role;
                return userRole.HasFlag(role);
            }

            return false;
        }

        public static bool IsInstallerUpdateFirmare(this User user)
        {
            return doCheckRole(user, UserRole.Update_Firmware);
        }

        public static bool IsInstallerSyncConfig(this User user)
        {
            return doCheckRole(user, UserRole.Sync_Sensor_Config);
        }

        public static bool IsAdmin(this User user)
        {
            return doCheckRole(user, UserRole.Admin);
        }

        public static bool IsCardCreator(this User user)
        {
            if (user != null)
            {
                var userRole = user.Role;
                // Admin counts as a card creator even without the Card_Creator flag.
                return (userRole.HasFlag(UserRole.Card_Creator) || userRole.HasFlag(UserRole.Admin));
            }

            return false;
        }

        /// <summary>
        /// The two installer roles get an "Installer_" prefix and Authorized_Agreement_Signer keeps
        /// its underscores. Every other role uses its enum name with underscores turned into
        /// spaces, e.g. Card_Creator gives "Card Creator".
        /// </summary>
        public static string GetKey(this UserRole role)
        {
            String roleInput = null;
            if (role == UserRole.Update_Firmware)
            {
                roleInput = "Installer_Update_Firmware";
            }
            else if (role == UserRole.Sync_Sensor_Config)
            {
                roleInput = "Installer_Sync_Sensor_Config";
            }
            else if (role == UserRole.Authorized_Agreement_Signer)
            {
                roleInput = "Authorized_Agreement_Signer";
            }
            else
            {
                roleInput = Enum.GetName(typeof(UserRole), role).Replace("_", " ");
            }

            return roleInput;
        }
    }
}
