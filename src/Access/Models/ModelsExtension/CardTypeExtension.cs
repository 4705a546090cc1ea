/*
 * Maps a CardType to a firmware-side object through MappingTo, copying only ID and Name as listed
 * in the property table.
 */
using System.Collections.Generic;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class CardTypeExtension
    {
        static IDictionary<string, DestinationObjectMapping> PropertiesMapping = new Dictionary<string, DestinationObjectMapping>()
        {
            {nameof(CardType.ID),new DestinationObjectMapping() },
            {nameof(CardType.Name),new DestinationObjectMapping() },
        };

        public static object ToFirmwareModel(this CardType cardType)
        {
            // The destination type passed is object itself.
            var destinationType = typeof(object);
            return cardType.MappingTo(destinationType, PropertiesMapping);
        }
    }
}
