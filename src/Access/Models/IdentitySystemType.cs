
namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The values are pinned from 0 to 5, so members can be reordered without shifting them.
    /// </summary>
    public enum IdentitySystemType
    {
        BuildingSystem = 0,
        LogicalAccess = 1,
        Licensing = 2,
        Virtual = 3,
        UniversalBuildingSystem = 4,
        Other = 5,
        // The type SensorParamPage never offers (FilterIdentitySystem); the server's texts
        // (IdentitySystemTypeConverter) name no such type.
        Contained = 6
    }
}
