/*
 * Parses the server's answer to a reader configuration check through Base's key-to-property map.
 * Plain keys are set from the map. DATA, WARNING_CODES and EXTENSION_CONFIGS go through
 * parseCustom, which builds typed lists from their arrays. Warning codes are translated with a
 * fixed table, so only known codes reach CheckConfigWarnings.
 */
using Cyteno.Core.JSON;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class ReaderCommandCheckResponse : Base
    {
        public List<string> Datas { get; set; }

        public List<ReaderExtensionConfig> Extensions { get; set; }

        public string BleMacAddress { get; set; }

        public int DeviceType { get; set; }

        public string OriginalWifiMacAddress { get; set; }

        /// <summary>
        /// Holds only translated warnings; a server code not in warningMapCodes leaves no trace
        /// here.
        /// </summary>
        public List<CHECK_CONFIG_WARNING> CheckConfigWarnings { get; set; }
        public string ConfigProcessUuid{ get; set; }

        public bool DesfireSupport{ get; set; }

        /// <summary>
        /// False, with ResultType READER_RESULT_TYPE_FAILURE, when the server did not answer the
        /// check.
        /// </summary>
        public const int READER_RESULT_TYPE_FAILURE = 1;

        /// <summary>
        /// Starts as true, so a response object stays successful unless a caller clears this flag.
        /// </summary>
        public bool CommandSuccessful { get; set; } = true;

        public int ResultType { get; set; }

        #region contances
        /// <summary>
        /// Server warning codes and the warning each stands for. Lookups are exact and
        /// case-sensitive.
        /// </summary>
        private Dictionary<string, CHECK_CONFIG_WARNING> warningMapCodes = new Dictionary<string, CHECK_CONFIG_WARNING>
        {
            {"S000002W", CHECK_CONFIG_WARNING.WARNING_WRITE_DESFIRE_CONFIG_IS_REQUIRED },
            {"S000003W", CHECK_CONFIG_WARNING.WARNING_WRITE_VAS_CONFIG_IS_REQUIRED },
            { "S0001908E", CHECK_CONFIG_WARNING.WARNING_VAS_CONFIG_INVALID }
        };
        #endregion

        #region APIs
        /// <summary>
        /// The server keys are instance fields, and fieldMap and parseCustom both read them.
        /// </summary>
        protected string BLE_MAC_ADDRESS_API = "BLE_MAC_ADDRESS";
        protected string DATA_API = "DATA";
        protected string DEVICE_TYPE_API = "DEVICE_TYPE";
        protected string ORIGINAL_WIFI_MAC_ADDRESS_API = "ORIGINAL_WIFI_MAC_ADDRESS";
        protected string WARNING_CODES_API = "WARNING_CODES";
        protected string EXTENSION_CONFIGS_API = "EXTENSION_CONFIGS";
        protected string CONFIG_PROCESS_UUID_API = "CONFIG_PROCESS_UUID";
        protected string DESFIRE_SUPPORT = "DESFIRE_SUPPORT";
        #endregion

        #region constructors
        public ReaderCommandCheckResponse() : base()
        {
        }

        public ReaderCommandCheckResponse(JSONObject json)
        {
            this.Parse(json);
        }
        #endregion

        #region protected methods
        /// <summary>
        /// The three array keys are mapped here and also filled in parseCustom.
        /// </summary>
        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[BLE_MAC_ADDRESS_API] = "BleMacAddress";
            map[DATA_API] = "Datas";
            map[DEVICE_TYPE_API] = "DeviceType";
            map[ORIGINAL_WIFI_MAC_ADDRESS_API] = "OriginalWifiMacAddress";
            map[WARNING_CODES_API] = "CheckConfigWarnings";
            map[EXTENSION_CONFIGS_API] = "Extensions";
            map[CONFIG_PROCESS_UUID_API] = "ConfigProcessUuid";
            map[DESFIRE_SUPPORT] = "DesfireSupport";

            return map;
        }

        /// <summary>
        /// Each handled key rebuilds its list from scratch, so a repeated key keeps only the last
        /// array. The base's answer is returned for every key, the handled ones included.
        /// </summary>
        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            if (serverKey == DATA_API)
            {
                var jsonArr = jObj.GetJSONArray(serverKey, null);
                this.Datas = new List<string>();
                for (int i = 0; i < jsonArr.Length(); i++)
                {
                    // Each element is stored as its ToString text, whatever its JSON type.
                    this.Datas.Add(jsonArr.Get(i).ToString());
                }
            }
            else if (serverKey == WARNING_CODES_API)
            {
                this.CheckConfigWarnings = new List<CHECK_CONFIG_WARNING>();
                var warningCodeArray = jObj.GetJSONArray(serverKey, null);
                for (int i = 0; i < warningCodeArray.Length(); ++i)
                {
                    string ws = warningCodeArray.Get(i).ToString();
                    // Unknown codes are skipped. Example: ["S000003W", "X"] gives one warning,
                    // WARNING_WRITE_VAS_CONFIG_IS_REQUIRED.
                    if (warningMapCodes.TryGetValue(ws, out CHECK_CONFIG_WARNING warning))
                    {
                        this.CheckConfigWarnings.Add(warning);
                    }
                }
            }
            else if (serverKey == EXTENSION_CONFIGS_API)
            {
                this.Extensions = new List<ReaderExtensionConfig>();
                var eArr = jObj.GetJSONArray(serverKey, null);
                for (int i = 0; i < eArr.Length(); ++i)
                {
                    // Each array element is cast to a JSONObject; an element that is not one
                    // reaches the constructor as null.
                    var extension = new ReaderExtensionConfig(eArr.Get(i) as JSONObject);
                    if (extension != null)
                        Extensions.Add(extension);
                }
            }

            return base.parseCustom(serverKey, jObj);
        }
        #endregion
    }
}
