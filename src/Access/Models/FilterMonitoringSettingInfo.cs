/*
 * Settings for the monitoring map: a switch for each sensor type, auto focus, zoom, a centre
 * position, and the chosen sensors.
 */
using System;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class FilterMonitoringSettingInfo : BaseFilterInfo
    {
        /// <summary>
        /// The SensorTypes initializer runs before this body, so the dictionary already exists.
        /// Every SensorType except NOT_SET starts as false.
        /// </summary>
        public FilterMonitoringSettingInfo()
        {
            foreach(var val in Enum.GetValues(typeof(SensorType)))
            {
                var sensorType = (SensorType)val;
                if (sensorType != SensorType.NOT_SET)
                {
                    SensorTypes.Add(sensorType, false);
                }

            }
        }

        public IDictionary<SensorType, bool> SensorTypes { get; set; } = new Dictionary<SensorType, bool>();

        public bool IsAutoFocus { get; set; }

        public double Zoom { get; set; }

        public double Latitue { get; set; }
        public double Longitude { get; set; }
       

        public int FilterSensorSelectedIndex { get; set; }

        public IList<Reader> SelectedSensors { get; set; }


    }
}
