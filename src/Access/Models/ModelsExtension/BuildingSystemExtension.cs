/*
 * Turns a BuildingSystem into a firmware-side object by passing MappingTo a table of the four
 * property names to copy.
 */
using System.Collections.Generic;

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class BuildingSystemExtension
    {

        /// <summary>
        /// Keys are property names taken with nameof, so renaming a property keeps the table in
        /// step. Each key uses a default DestinationObjectMapping.
        /// </summary>
        static IDictionary<string, DestinationObjectMapping> iPropertiesMapping = new Dictionary<string, DestinationObjectMapping>()
        {
            {nameof(BuildingSystem.ID),new DestinationObjectMapping() },
            {nameof(BuildingSystem.CompanyID),new DestinationObjectMapping() },
            {nameof(BuildingSystem.ActivationDistance),new DestinationObjectMapping() },
            {nameof(BuildingSystem.RelayLockTrigger),new DestinationObjectMapping() }
        };
        public static object ToFirmwareModel(this BuildingSystem buildingSystem)
        {
            var destinationType = typeof(object);
            return buildingSystem.MappingTo(destinationType, iPropertiesMapping);
        }
    }   
}
