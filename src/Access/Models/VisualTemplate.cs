/*
 * Describes a visual template as read from the server: its keys, name, status, priority, default
 * flag and preview thumbnails. fieldMap binds most server keys straight to properties. IS_DEFAULT
 * is instead routed to CUSTOM_FIELD_API, so parseCustom reads it as a boolean.
 */
using Cyteno.Core.JSON;
using System;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class VisualTemplate : BaseIdentity
    {
        public const String DEFAULT_API = "IS_DEFAULT";
        public const String BUILDING_SYSTEM_VISUAL_TEMPLATE_KEY = "BUILDING_SYSTEM_VISUAL_TEMPLATE_KEY";
        public const String BUILDING_SYSTEM_KEY = "BUILDING_SYSTEM_KEY";
        public const String PRIORITY = "PRIORITY";
        public const String VISUAL_TEMPLATE_API = "VISUAL_TEMPLATE";
        public const String VISUAL_TEMPLATE_KEY_API = "VISUAL_TEMPLATE_KEY";
        public const String NAME_API = "NAME";
        public const String STATUS_API = "STATUS";

        #region FIELDS
        public Int64 TemplateId { get; set; }
        public String Name { get; set; }
        public String Status { get; set; }
        /// <summary>
        /// Thumbnails and ActiveThumbnails have no server key in fieldMap, so they hold only what
        /// code assigns to them.
        /// </summary>
        public IList<VisualTemplatePreview> Thumbnails { get; set; }
        public VisualTemplatePreview ActiveThumbnails { get; set; }
        public Boolean Default { get; set; }
        public Int64 BuildingSystemTemplateId { get; set; }
        public Int32 BuildingSystemId { get; set; }
        public Int32 Priority { get; set; }
        #endregion

        #region overrides
        protected override IDictionary<String, String> fieldMap()
        {
            IDictionary<String, String> map = base.fieldMap();
            map[BUILDING_SYSTEM_VISUAL_TEMPLATE_KEY] = nameof(BuildingSystemTemplateId);
            map[BUILDING_SYSTEM_KEY] = nameof(BuildingSystemId);
            map[VISUAL_TEMPLATE_KEY_API] = nameof(TemplateId);
            map[NAME_API] = nameof(Name);
            map[STATUS_API] = nameof(Status);
            map[PRIORITY] = nameof(Priority);
            // Marks IS_DEFAULT as custom rather than naming a property; parseCustom below is where
            // Default is filled from it.
            map[DEFAULT_API] = CUSTOM_FIELD_API;
            return map;
        }

        protected override Boolean parseCustom(String serverKey, JSONObject jObj)
        {

            // Default falls back to false when the key is missing. The call still ends in
            // base.parseCustom, so this key returns the base result like any other key.
            if (serverKey == DEFAULT_API)
            {
                Default = jObj.GetBoolean(DEFAULT_API, false);
            }
            return base.parseCustom(serverKey, jObj);
        }
        #endregion
    }
}
