using System;
using System.Collections.Generic;
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// Server reply to a reader command, parsed from JSON through the field map plus custom
    /// handling.
    /// </summary>
    public class ReaderCommandResponse : Base
    {
        #region properties
        public string DataEncrypted { get; set; }
        public string DecryptedDataHexStr { get; set; } = string.Empty;
        public ConfigResultCode ResultCode { get; set; }
        public PelririoActionCode ActionCode { get; set; }
        public string ConfigProcessUuid { get; set; }
        public string DesfireSession { get; set; }
        public DESFireState DesfireState { get; set; }

        /// <summary>
        /// Set from the reader's answer to a configuration command: when it must be encrypted,
        /// EncryptedCommand holds the hex to send on; otherwise StatusCode holds the reader's
        /// status (hex), or "-1000" when the reader did not answer.
        /// </summary>
        public bool MustEncrypted { get; set; }
        public string EncryptedCommand { get; set; }
        public string StatusCode { get; set; }
        #endregion

        #region APIs
        protected string DATA_ENC_API = "DATA_ENC";
        protected string ACTION_CODE_API = "ACTION_CODE";
        protected string CONFIG_PROCESS_UUID_API = "CONFIG_PROCESS_UUID";
        protected string DESFIRE_SESSION = "DESFIRE_SESSION";
        protected string DESFIRE_CMD_STATE = "DESFIRE_COMMAND_STATE";
        protected string PREVIOUS_DECRYPTED_DATA_API = "PREVIOUS_DECRYPTED_DATA";
        #endregion

        #region constructors
        public ReaderCommandResponse()
        {

        }

        /// <summary>
        /// The code chosen during parsing from DATA_ENC is kept.
        /// </summary>
        public ReaderCommandResponse(JSONObject json)
        {
            this.Parse(json);
        }
        #endregion

        #region protected methods
        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[DATA_ENC_API] = "DataEncrypted";
            map[ACTION_CODE_API] = "ActionCode";
            map[CONFIG_PROCESS_UUID_API] = "ConfigProcessUuid";
            map[DESFIRE_SESSION] = "DesfireSession";
            map[DESFIRE_CMD_STATE] = "DesfireState";
            map[PREVIOUS_DECRYPTED_DATA_API] = "DecryptedDataHexStr";

            return map;
        }

        protected override bool parseCustom(string serverKey, JSONObject jObj)
        {
            // An empty or missing DATA_ENC value means the presented card was not recognised.
            if (serverKey == DATA_ENC_API)
            {
                this.ResultCode = string.IsNullOrEmpty(jObj.GetString(DATA_ENC_API)) ?
                    ConfigResultCode.PresentedUnknownCard : ConfigResultCode.Success;
            }

            if (serverKey == ACTION_CODE_API)
            {
                // Enum.Parse throws if the server sends a name that is not a PelririoActionCode
                // member, and is case-sensitive.
                this.ActionCode = (PelririoActionCode)Enum.Parse(typeof(PelririoActionCode), jObj.GetString(serverKey));
            }

            return base.parseCustom(serverKey, jObj);
        }
        #endregion
    }
}
