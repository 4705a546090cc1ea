namespace App.Auth
{
    public static class JSONPaths
    {
        public const string CARTON_NUMBER = "cartonNumber";
        public const string WIFI_ADDRESS = "wifiMacAddress";
        public const string SHIPPING_ADDRESS = "shippingAddress";
        public const string SHIPPING_NOTIFICATION_EMAIL = "shippingNotificationEmail";
        public const string SENSOR_ACTIVATION_STATUS = "sensorActivationStatus";
        public const string TRACKING_STATUS = "trackingStatus";
        public const string TRACKING_NUMBER = "trackingNumber";
        public const string TRACKING_URL = "trackingUrl";
        public const string SEGMENT = "SEGMENT";
        public const string SEGMENT_USER = "user";
    }
}
