/*
 * Maps a Company to a firmware-side object through MappingTo, copying only ID and Name as listed
 * by property name in the table.
 */
using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class CompanyExtension
    {
        /// <summary>
        /// Keys come from nameof, so they follow property renames.
        /// </summary>
        static IDictionary<string, DestinationObjectMapping> PropertiesMapping = new Dictionary<string, DestinationObjectMapping>()
        {
            {nameof(Company.ID),new DestinationObjectMapping() },
            {nameof(Company.Name),new DestinationObjectMapping() }
        };

        public static object ToFirmwareModel(this Company company)
        {
            var destinationType = typeof(object);
            return company.MappingTo(destinationType, PropertiesMapping);
        }
    }
}
