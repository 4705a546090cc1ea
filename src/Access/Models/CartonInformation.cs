/*
 * Models one shipping carton record, mapping each server key to a property through nameof, so a
 * property rename keeps the mapping consistent. The notification email list is built in parseList
 * rather than by plain mapping, and the JSON constructor calls Parse at once, so the object is
 * filled on construction.
 */
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public class CartonInformation : BaseIdentity
    {
        public const string CARTON_INFORMATION_KEY_API = "CARTON_INFORMATION_KEY";
        public const string CARTON_NUMBER_API = "CARTON_NUMBER";
        public const string NUMBER_OF_READERS_API = "NUMBER_OF_READERS";
        public const string PRODUCTION_DATE_API = "PRODUCTION_DATE";
        public const string SENSOR_ACTIVATION_STATUS_API = "SENSOR_ACTIVATION_STATUS";
        public const string WI_FI_MAC_ADDR_API = "WI_FI_MAC_ADDR";
        public const string SHIPPING_ADDRESS_API = "SHIPPING_ADDRESS";
        public const string SHIPPING_NOTIFICATION_EMAIL_API = "SHIPPING_NOTIFICATION_EMAIL";
        public const string TRACKING_NUMBER_API = "TRACKING_NUMBER";
        public const string TRACKING_STATUS_API = "TRACKING_STATUS";
        public const string TRACKING_URL_API = "TRACKING_URL";

        public long CartonNumber { get; set; }
        public long NumberOfReaders { get; set; }
        public long ProductionDate { get; set; }
        public string SensorActivationStatus { get; set; }
        /// <summary>
        /// Starts as an empty list so callers see no null before any parse.
        /// </summary>
        public IList<string> ShippingNotificationEmail { get; set; } = new List<string>();
        public string ShippingAddress { get; set; }
        public string TrackingNumber { get; set; }
        public string TrackingStatus { get; set; }
        public string TrackingUrl { get; set; }

        protected override IDictionary<string, string> fieldMap()
        {
            var retVal = base.fieldMap();
            retVal[CARTON_INFORMATION_KEY_API] = nameof(ID);
            retVal[CARTON_NUMBER_API] = nameof(CartonNumber);
            retVal[NUMBER_OF_READERS_API] = nameof(NumberOfReaders);
            retVal[PRODUCTION_DATE_API] = nameof(ProductionDate);
            retVal[SENSOR_ACTIVATION_STATUS_API] = nameof(SensorActivationStatus);
            retVal[SHIPPING_ADDRESS_API] = nameof(ShippingAddress);
            retVal[SHIPPING_NOTIFICATION_EMAIL_API] = nameof(ShippingNotificationEmail);
            retVal[TRACKING_NUMBER_API] = nameof(TrackingNumber);
            retVal[TRACKING_STATUS_API] = nameof(TrackingStatus);
            retVal[TRACKING_URL_API] = nameof(TrackingUrl);
            return retVal;
        }

        protected override void parseList(string serverKey, JSONArray array)
        {
            base.parseList(serverKey, array);
            if(serverKey == SHIPPING_NOTIFICATION_EMAIL_API)
            {
                // The list is replaced, not appended to, so parsing again does not duplicate
                // entries.
                this.ShippingNotificationEmail = new List<string>();
                // A null array gives a count of 0 and leaves an empty list.
                int count = array?.Length() ?? 0;
                for(int i = 0; i < count; ++i)
                {
                    var item = array?.Get(i);
                    // Each element is stored through ToString; a null element adds a null entry.
                    this.ShippingNotificationEmail.Add(item?.ToString());
                }
            }
        }

        /// <summary>
        /// Leaves every property at its default, with an empty email list.
        /// </summary>
        public CartonInformation()
        {

        }

        public CartonInformation(JSONObject jsonObject)
        {
            this.Parse(jsonObject);
        }
    }
}
