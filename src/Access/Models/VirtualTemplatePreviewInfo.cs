/*
 * Carries the values shown on a template preview for one card holder and moves them between
 * server-keyed JSON and typed properties. The same private key constants serve both directions.
 * fieldMap tells the inherited BaseIdentity code which server key belongs to which property.
 * ToJson writes the properties back out under those same keys, so a key renamed in one place stays
 * in step with the other.
 */
using Cyteno.Core.JSON;
using System;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class VirtualTemplatePreviewInfo : BaseIdentity
    {
        #region STRING KEYS
        /// <summary>
        /// Each constant is the exact server key text, and the property it is bound to in fieldMap
        /// can have a different name. For example, DEVICE_CANVAS_ORIENTATION belongs to
        /// DeviceOrientation and ISSUE_DATE belongs to IssuesDate.
        /// </summary>
        private const String AVATAR_U_R_L_API = "AVATAR_U_R_L";
        private const String BUILDING_SYSTEM_KEY_API = "BUILDING_SYSTEM_KEY";
        private const String CARD_NUMBER_API = "CARD_NUMBER";
        private const String DEVICE_CANVAS_ORIENTATION_API = "DEVICE_CANVAS_ORIENTATION";
        private const String EXPIRY_API = "EXPIRY";
        private const String FIRST_NAME_API = "FIRST_NAME";
        private const String ISSUE_DATE_API = "ISSUE_DATE";
        private const String LAST_NAME_API = "LAST_NAME";
        private const String USER_INFO_API = "USER_INFO";
        private const String USER_INFO_1_API = "USER_INFO_1";
        private const String USER_INFO_2_API = "USER_INFO_2";
        private const String USER_INFO_3_API = "USER_INFO_3";
        private const String VISUAL_TEMPLATE_KEY_API = "VISUAL_TEMPLATE_KEY";

        #endregion

        #region FIELDS
        public String AvatarUrl { get; set; }
        public Int64 BuildingSystemKey { get; set; }
        public Int64 CardNumber { get; set; }
        public String DeviceOrientation { get; set; }
        public Int64 Expiry { get; set; }
        public Int64 Effective { get; set; }
        public String FirstName { get; set; }
        public Int64 IssuesDate { get; set; }
        public String LastName { get; set; }
        public String UserInfo { get; set; }
        public String UserInfo1 { get; set; }
        public String UserInfo2 { get; set; }
        public String UserInfo3 { get; set; }
        public Int64 VisualTemplateKey { get; set; }

        #endregion

        #region overrides
        protected override IDictionary<String, String> fieldMap()
        {
            // Starts from the base map so inherited keys stay in place. The assignments below add
            // or overwrite entries by server key, and the same dictionary the base returned is
            // handed back.
            var map = base.fieldMap();
            map[AVATAR_U_R_L_API] = nameof(AvatarUrl);
            map[BUILDING_SYSTEM_KEY_API] = nameof(BuildingSystemKey);
            map[CARD_NUMBER_API] = nameof(CardNumber);
            map[DEVICE_CANVAS_ORIENTATION_API] = nameof(DeviceOrientation);
            map[EXPIRY_API] = nameof(Expiry);
            map[FIRST_NAME_API] = nameof(FirstName);
            map[ISSUE_DATE_API] = nameof(IssuesDate);
            map[LAST_NAME_API] = nameof(LastName);
            map[USER_INFO_API] = nameof(UserInfo);
            map[USER_INFO_1_API] = nameof(UserInfo1);
            map[USER_INFO_2_API] = nameof(UserInfo2);
            map[USER_INFO_3_API] = nameof(UserInfo3);
            map[VISUAL_TEMPLATE_KEY_API] = nameof(VisualTemplateKey);
            return map;
        }
        #endregion

        #region
        public JSONObject ToJson()
        {
            // Builds a new object on every call, holding all thirteen keys in the order below.
            // Null strings are passed to Put as they are, and Int64 values are written as they
            // stand, zero included.
            JSONObject json = new JSONObject();
            json.Put(AVATAR_U_R_L_API, AvatarUrl);
            json.Put(BUILDING_SYSTEM_KEY_API, BuildingSystemKey);
            json.Put(CARD_NUMBER_API, CardNumber);
            json.Put(DEVICE_CANVAS_ORIENTATION_API, DeviceOrientation);
            json.Put(EXPIRY_API, Expiry);
            json.Put(FIRST_NAME_API, FirstName);
            json.Put(ISSUE_DATE_API, IssuesDate);
            json.Put(LAST_NAME_API, LastName);
            json.Put(USER_INFO_API, UserInfo);
            json.Put(USER_INFO_1_API, UserInfo1);
            json.Put(USER_INFO_2_API, UserInfo2);
            json.Put(USER_INFO_3_API, UserInfo3);
            json.Put(VISUAL_TEMPLATE_KEY_API, VisualTemplateKey);

            return json;

        }
        #endregion
    }
}
