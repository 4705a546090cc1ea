using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.UI.Pages.Popup;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Rg.Plugins.Popup.Services;
using static Cyrodor.ZalleRix.CardSimLib.Proto.BitTransformation;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The advanced section's transformation cell (used by AdvancedSection.xaml.cs and
    /// TransformSensorPopupPage): the bit transformations the reader applies to a card number,
    /// picked in the popup and kept in the reader's configuration.
    /// </summary>
    public partial class AdvancedSection
    {
        private async Task showAdvancedTransformSensor()
        {
            var config = IReader.OneConfigData;
            var enabled = config?.bitTransformation?.transformationAlgorithms ?? new List<TransformationAlgorithm>();
            var items = Enum.GetValues(typeof(TransformationAlgorithm)).Cast<TransformationAlgorithm>()
                .Where(algorithm => algorithm != TransformationAlgorithm.AlgorithmUnknown)
                .Select(algorithm => new TransformItem(algorithm) { Status = enabled.Contains(algorithm) })
                .ToList();

            var popup = new TransformSensorPopupPage(items);
            await PopupNavigation.Instance.PushAsync(popup);
            var result = await popup.Result;
            // A null result is a dismissal: the configuration stays as it was.
            if (result == null || config == null)
                return;

            if (config.bitTransformation == null)
                config.bitTransformation = new BitTransformation();
            config.bitTransformation.transformationAlgorithms.Clear();
            config.bitTransformation.transformationAlgorithms.AddRange(result.Where(item => item.Status).Select(item => item.TransformationAlgorithm));
        }
    }
}
