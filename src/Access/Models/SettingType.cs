/*
 * Chooses old, new or both settings. Old is zero and the default.
 */
namespace com.cyrodor.Access.Models
{
    public enum SettingType
    {
        Old,
        New,
        Both,
    }
}
