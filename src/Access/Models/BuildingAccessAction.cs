/*
 * Building access actions: edit, delete, add, Apple pass steps, or opening a door.
 */
namespace com.cyrodor.Access.Models
{
    public enum BuildingAccessAction
    {
        edit,
        delete,
        add,
        applePassSuggestExport,
        applePassRevokeExpired,
        OpenDoor,
    }
}
