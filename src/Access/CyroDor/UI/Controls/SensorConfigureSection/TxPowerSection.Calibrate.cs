using System;
using System.Threading.Tasks;
using Access.Sdk;
using AccessUtilities;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using Platform;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The TX power calibration the section's button runs (used by CalTxPowerCommand and
    /// OnTxPowerCalculated): the reader's beacon RSSI is sampled for a while, the calibrated
    /// value becomes the working copy's TxPower and its text is handed to OnTxPowerCalculated.
    /// </summary>
    public partial class TxPowerSection
    {
        // How long the reader's beacons are sampled (a guess: no value stands in the tree).
        private static readonly TimeSpan CALIBRATE_SAMPLE_TIME = TimeSpan.FromSeconds(5);

        private async Task calcTxPower(bool isBackground)
        {
            var sampling = ManagerRegistry.Readers.GetSampleRSSI(this.iReaderForConfig, CALIBRATE_SAMPLE_TIME);
            if (!isBackground)
            {
                await sampling.RunWithLoadingText(TranslationData.SENSOR_CALIBRATING, false);
            }
            var samples = await sampling;

            var rssi = ServiceLocator.get<IReaderService>().calibrationRSSI(samples);
            if (rssi == null)
            {
                if (!isBackground)
                {
                    await Toast.Error((int)ErrorCodes.ERROR_CALIBRATE_RSSI, TranslationData.SENSOR_CALIBRATE, TranslationData.ERROR_CALIBRATE_RSSI);
                }
                return;
            }

            this.iReaderForConfig.TxPower = rssi.Value;
            this.OnTxPowerCalculated?.Invoke(this.iReaderForConfig.TxPowerText);
        }
    }
}
