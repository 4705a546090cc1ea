/*
 * Pairs a transformation algorithm with a display title and a status flag. The constructor takes
 * the title from the translated strings for the two mapped algorithms. Other known algorithms fall
 * back to the enum member's name.
 */
using System;
using System.Collections.Generic;
using static Cyrodor.ZalleRix.CardSimLib.Proto.BitTransformation;
using static com.cyrodor.Access.TranslatorUtils.Resources.TranslationData;

namespace com.cyrodor.Access.UI.Pages.Popup
{
    public class TransformItem
    {
        public string TitleString { get; set; }
        public bool Status { get; set; }
        public TransformationAlgorithm TransformationAlgorithm { get; set; }

        private IDictionary<TransformationAlgorithm, string> transformTitleMapping = new Dictionary<TransformationAlgorithm, string>()
        {
            { TransformationAlgorithm.CasiToH10348 , SENSOR_CONFIG_ADVANCED_TRANSFROMATION_ALGIRITH_CASI_TO_H10384},
            { TransformationAlgorithm.CsnReverseBytes , SENSOR_CONFIG_ADVANCED_TRANSFROMATION_ALGIRITH_CSN_REVERSE_BYTES},
        };

        public TransformItem(TransformationAlgorithm transformationAlgorithm)
        {
            TransformationAlgorithm = transformationAlgorithm;

            // AlgorithmUnknown leaves TitleString null. A value that is not a defined enum member
            // also ends up null, because Enum.GetName returns null for it.
            if (transformTitleMapping.ContainsKey(TransformationAlgorithm)) TitleString = transformTitleMapping[TransformationAlgorithm];
            else if (transformationAlgorithm != TransformationAlgorithm.AlgorithmUnknown) TitleString = Enum.GetName(typeof(TransformationAlgorithm), TransformationAlgorithm);
        }
    }
}
