using System;
namespace com.cyrodor.wallet.authV2.Models
{
    public class ManagementContextV2
    {
        public string uuid;
        public Card.Technology cardTech;
        public Card.CardType cardType;
        public Boolean enableDesfire;
        public string encryptCommand;
        public Boolean isInSession;

        public ManagementContextV2(string uuid, Card.Technology cardTech, Card.CardType cardType, Boolean enableDesfire)
        {
            this.uuid = uuid;
            this.cardTech = cardTech;
            this.cardType = cardType;
            this.enableDesfire = enableDesfire;
        }

        /// <summary>
        /// Throws until isInSession is set to true; encryptCommand may still be null after that.
        /// </summary>
        public string GetEncryptedCommand()
        {
            if (!isInSession)
            {
                throw new System.Exception("Need Init Managerment First");
            }
            return encryptCommand;
        }

        /// <summary>
        /// What one secure configuration run carries, set by ReaderManager.writeSecure and
        /// beginWriteSecure and read by the handlers of ManagementPipeline.
        /// </summary>
        public com.cyrodor.Access.Models.Reader reader;
        public Action<com.cyrodor.Access.BL.Models.PelririoConfigContext> relationHandle;
        public com.cyrodor.Access.Models.ConfigResultCode configDefaultError = com.cyrodor.Access.Models.ConfigResultCode.RESULT_CODE_INT_ERROR;
        public Boolean enableWatchDog;
        public System.Collections.Generic.IList<com.cyrodor.Access.BL.Managers.SensorConfiguration.ReaderConfigStepData> writeConfigData;
        public com.cyrodor.Access.Models.ConfigState configState = com.cyrodor.Access.Models.ConfigState.UNING_CONFIG;
        public Boolean isConfigReader;
        public string dataEncryptor;
        public Boolean isReboot;
        public Boolean isConfiguration;
        public com.cyrodor.Access.Models.ConfigResultCode result = com.cyrodor.Access.Models.ConfigResultCode.RESULT_CODE_NOT_ACTION;
        public ManagementReaderResult readerResult;

        /// <summary>
        /// A management context over the reader's management applet; the reader is set later.
        /// </summary>
        public static ManagementContextV2 ManagementContext()
        {
            return new ManagementContextV2(null, Card.Technology.Type4, Card.CardType.PelririoManagement, false);
        }

        /// <summary>
        /// The management context of a configuration (ReaderConfigType.Configure) run.
        /// </summary>
        public static ManagementContextV2 ManagementConfigurationContext()
        {
            var context = ManagementContext();
            context.isConfiguration = true;
            return context;
        }

        public void SetReader(com.cyrodor.Access.Models.Reader reader)
        {
            this.reader = reader;
            this.uuid = reader.uuid;
            this.enableDesfire = reader.isConfiguringOverDesfire();
        }

        public void SetRelationHandle(Action<com.cyrodor.Access.BL.Models.PelririoConfigContext> relationHandle)
        {
            this.relationHandle = relationHandle;
        }

        public void SetConfigDefaultError(com.cyrodor.Access.Models.ConfigResultCode configDefaultError)
        {
            this.configDefaultError = configDefaultError;
        }

        public void SetEnableWatchDog(Boolean enableWatchDog)
        {
            this.enableWatchDog = enableWatchDog;
        }

        public void SetWriteConfigData(System.Collections.Generic.IList<com.cyrodor.Access.BL.Managers.SensorConfiguration.ReaderConfigStepData> writeConfigData)
        {
            this.writeConfigData = writeConfigData;
        }

        public void SetConfigState(com.cyrodor.Access.Models.ConfigState configState)
        {
            this.configState = configState;
        }

        public void SetIsConfigReader(Boolean isConfigReader)
        {
            this.isConfigReader = isConfigReader;
        }

        /// <summary>
        /// The data, already encrypted for the reader, that the run writes.
        /// </summary>
        public void SetConfigDataEncryptorHandler(string dataEncrytor)
        {
            this.dataEncryptor = dataEncrytor;
        }

        public void SetReboot(Boolean isReboot)
        {
            this.isReboot = isReboot;
        }

        public void SetError(com.cyrodor.Access.Models.ConfigResultCode error)
        {
            this.result = error;
        }

        /// <summary>
        /// The code the run ended with; RESULT_CODE_NOT_ACTION while nothing was done.
        /// </summary>
        public com.cyrodor.Access.Models.ConfigResultCode Result()
        {
            return result;
        }

        #region As ReaderService names it

        /// <summary>
        /// The sensor profile whose configuration a run writes, and how the reader shows an OTP.
        /// </summary>
        public long sensorProfileId;
        public com.cyrodor.Access.Models.OtpDisplayType otpDisplayType;
        public ManagementSensorProfile sensorProfile = new ManagementSensorProfile();
        public int needUpgrade;

        public static ManagementContextV2 create()
        {
            return ManagementContext();
        }

        /// <summary>
        /// Points the context at the reader (and whether it needs an upgrade).
        /// </summary>
        public void convenientDevice(com.cyrodor.Access.Models.Reader reader, int needUpgrade)
        {
            SetReader(reader);
            this.uuid = reader?.Identifier;
            this.needUpgrade = needUpgrade;
        }

        /// <summary>
        /// An LF request to the context's reader.
        /// </summary>
        public LfRequestContext lfRequestContext()
        {
            return new LfRequestContext(reader);
        }

        #endregion
    }

    /// <summary>
    /// The sensor profile of a management run (sensorProfileV1: the question sheet).
    /// </summary>
    public class ManagementSensorProfile
    {
        public com.cyrodor.Access.Models.SensorProfile sensorProfileV1 { get; set; }
    }

    /// <summary>
    /// The reader's answers of a secure configuration run: the answer to the active (transport) key
    /// step and the last answer.
    /// </summary>
    public class ManagementReaderResult
    {
        public string GetActiveKeyResponse { get; set; }
        public string LastResponse { get; set; }
    }
}
