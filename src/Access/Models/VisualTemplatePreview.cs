/*
 * Holds one device canvas preview of a visual template: its key, orientation, device type and
 * image data as a string. DEVICE_TYPE is the one key handled by hand, because its server text has
 * to become a VisualDeviceType enum value.
 */
using Cyteno.Core.JSON;
using System;
using System.Collections.Generic;
using System.Text;

namespace com.cyrodor.Access.Models
{
    public class VisualTemplatePreview : BaseIdentity
    {
        #region STRING KEYS
        private const String DEVICE_CANVAS_KEY = "DEVICE_CANVAS_KEY";
        private const String DEVICE_CANVAS_ORIENTATION = "DEVICE_CANVAS_ORIENTATION";
        private const String DEVICE_TYPE = "DEVICE_TYPE";
        private const String DEVICE_CANVAS_IMAGE_AS_BYTE = "DEVICE_CANVAS_IMAGE_AS_BYTE";
        #endregion

        /// <summary>
        /// Member names must match the server's DEVICE_TYPE text exactly, because parseCustom
        /// converts the text by name with a case-sensitive Enum.Parse.
        /// </summary>
        public enum VisualDeviceType
        {
            CYRODOR_PHONE_WALLET,
            IPHONE_WALLET,
            IPAD_WALLET,
            APPLE_WALLET,
            APPLE_WATCH_WALLET,
            PHONE_WALLET,
            TABLET_WALLET,
            APPLE_ACCESS_WALLET
        }

        #region FIELDS
        public Int64 Id { get; set; }
        public String Orientation { get; set; }
        public VisualDeviceType DeviceType { get; set; }
        public String DeviceTypeName { get; set; }
        public String Data { get; set; }
        #endregion

        #region overrides
        protected override IDictionary<String, String> fieldMap()
        {
            var map = base.fieldMap();
            map[DEVICE_CANVAS_KEY] = nameof(Id);
            map[DEVICE_CANVAS_ORIENTATION] = nameof(Orientation);
            map[DEVICE_CANVAS_IMAGE_AS_BYTE] = nameof(Data);
            map[DEVICE_TYPE] = CUSTOM_FIELD_API;
            return map;
        }

        protected override Boolean parseCustom(String serverKey, JSONObject jObj)
        {

            if (String.Equals(serverKey, DEVICE_TYPE))
            {
                // Enum.Parse throws for a name that is not a VisualDeviceType member, so a new
                // server device type needs a matching member added to the enum. Returning true
                // reports the key as handled.
                DeviceType = (VisualDeviceType)(Enum.Parse(typeof(VisualDeviceType), jObj.GetString(DEVICE_TYPE)));
                return true;
            }
            return base.parseCustom(serverKey, jObj);
        }
        #endregion
    }
}
