/*
 * Filter criteria for sensors by name and by numeric building system, status, hardware type and
 * polling type ids. ToString shows Name.
 */
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Models
{
    public class FilterSensorInfo : BaseFilterInfo
    {
        public string SensorName { get; set; }

        public long BuildingSystemId { get; set; }

        public long SensorStatusId { get; set; }

        public long HardwareTypeId { get; set; }

        public long PollingTypeId { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
