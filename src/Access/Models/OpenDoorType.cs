/*
 * The ways a door open was triggered, Auto through PRIMARY, numbered 0 to 4.
 */
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
    public enum OpenDoorType
    {
        Auto,
        Manual,
        Shake,
        LOAD,
        PRIMARY
    }
}
