/*
 * Door and gate kinds for a reader, numbered 0 to 3 in order.
 */
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
    public enum ReaderType
    {
        GlassDoor,
        OverheadDoor,
        ParkingGate,
        WarehouseDoor
    }
}
