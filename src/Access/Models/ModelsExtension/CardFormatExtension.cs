/*
 * Maps a CardFormat to a firmware-side object through MappingTo using five named properties. It
 * also tells whether the card format type allows embedded Wiegand data.
 */
using System;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class CardFormatExtension
    {
        static readonly IDictionary<string,DestinationObjectMapping> PropertiesMapping = new Dictionary<string, DestinationObjectMapping>()
        {
            {nameof(CardFormat.ID),new DestinationObjectMapping() },
            {nameof(CardFormat.CardTypeID),new DestinationObjectMapping() },
            {nameof(CardFormat.CardRange),new DestinationObjectMapping() },
            {nameof(CardFormat.Facility),new DestinationObjectMapping() },
            {nameof(CardFormat.Type),new DestinationObjectMapping() }
        };

        private const string NXP_DESFire_EV1_EV2_EV3 = "NXP DESFire EV1/EV2/EV3";

        public static object ToFirmwareModel(this CardFormat cardFormat) 
        {
            var desType = typeof(object);
            return cardFormat.MappingTo(desType, PropertiesMapping);
        }

        /// <summary>
        /// Exact, case-sensitive match after trimming. A null Type gives null, which Equals treats
        /// as no match.
        /// </summary>
        public static bool SupportEmbeddedWiegand(this CardFormat cardFormat) => NXP_DESFire_EV1_EV2_EV3.Equals(cardFormat.Type?.Trim());
    }
}
