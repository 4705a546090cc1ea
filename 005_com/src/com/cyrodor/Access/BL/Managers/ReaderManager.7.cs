using AccessControl;
using AccessUtilities;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.authV2.Models;
using Platform;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using System;
using System.Linq;
using System.Threading.Tasks;
using Cyteno.Core.Services;
using Reader = com.cyrodor.Access.Models.Reader;

namespace com.cyrodor.Access.BL.Managers
{
    public partial class ReaderManager : BaseParentGenericManager<Reader, ChildStore<Reader>>
    {
        public async Task<ConfigSupportTags> GetWifiConfigSupportTags(LfRequestContext lfContext, Reader reader)
        {
            try
            {
                var result = await doGetInfo<ConfigSupportTags>(lfContext, ApduCmd.GET_SUPPORT_TAGS, null, APDU_CMD_TYPE.APDU_GET_SUPPORT_TAGS);
                Log.Debug(TAG, $"GetWifiConfigSupportTags() tags count: {result?.Tags?.Count()}");
                // The fetched tags are cached on the reader object passed in. That object is not
                // saved to the store here.
                reader.WifiConfigSupportTag = result;
                return result;
            }
            catch (Exception e)
            {
                Log.Exception(TAG, "GetWifiConfigSupportTags", e);
                // Rethrowing with "throw e" resets the stack trace to this method.
                throw e;
            }
        }

        #region Other methods

        public async Task UpdateConfigurationTime(long time, uint major, uint minor, string identifier)
        {
            logger.Debug($"UpdateConfigurationTime: time: {time} - major: {major} - identifier: {identifier}");
            // -1 for time, or 0 for major or minor, is treated as "no data", and the call does
            // nothing. Major and minor are converted to int when the reader key is built, so
            // values above int.MaxValue throw OverflowException.
            if (time != -1 && major != 0 && minor != 0)
            {
                var readerKey = Reader.generateReaderID(Convert.ToInt32(major), Convert.ToInt32(minor));
                var reader = ManagerRegistry.Readers.Get(readerKey);
                // The stored time only moves forward, so an older or equal time never overwrites a
                // newer one. An empty identifier matches any reader stored under the same key.
                if (reader != null && reader.LastConfigTime < time &&
                    (string.IsNullOrEmpty(identifier) || string.Equals(reader.Identifier, identifier)))
                {
                    reader.LastConfigTime = time;
                    // Resetting ReadNameTime to MinValue makes the stored name and hardware info
                    // count as stale after a configuration change.
                    reader.ReadNameTime = DateTime.MinValue;
                    logger.Debug("UpdateConfigurationTime: configuration changed. Force to update hardware info");
                    await ManagerRegistry.Readers.Set(reader);
                    return;
                }
                Log.Debug(TAG, $"UpdateSupportUniversal: cannot find reader with key: {readerKey}");
            }
        }

        public async Task UpdateSupportUniversal(bool enableUniversal, uint major, uint minor, string identifier,
                                                 Action<bool> onUpdateSupportUniversal)
        {
            logger.Debug($"UpdateSupportUniversal: enableUniversal: {enableUniversal} - major: {major} - minor: {minor} - identifier: {identifier}");
            if (major != 0 && minor != 0)
            {
                var readerKey = Reader.generateReaderID(Convert.ToInt32(major), Convert.ToInt32(minor));
                // The callback runs before the lookup, so it fires even when no reader is stored
                // under the key.
                onUpdateSupportUniversal?.Invoke(enableUniversal);
                var reader = ManagerRegistry.Readers.Get(readerKey);
                if (reader != null)
                {
                    reader.EnableAuthenWithUniversal = enableUniversal;
                    await ManagerRegistry.Readers.Set(reader);
                    return;
                }
                Log.Debug(TAG, $"UpdateSupportUniversal: cannot find reader with key: {readerKey}");
            }
        }

        #endregion

        #region CrossRounding
        public async Task<byte[]> CreateDEK(byte[] readCommand, byte[] encrypt)
        {
            // Only the read command and the encrypt data are passed through. The -1 and "-1"
            // arguments leave the other manufacture fields unset.
            SerialParser responseData = await generateManufacture(-1, HexConverter.A(readCommand), -1,
                "-1", "-1", "-1", true, HexConverter.A(encrypt));
            return HexConverter.A(responseData.ReadData);
        }
        #endregion
    }
}
