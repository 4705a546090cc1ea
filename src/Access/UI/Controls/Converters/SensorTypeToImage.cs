/*
 * Chooses an image file name for a Reader from its SensorType, using a fixed lookup table. Null
 * gives an empty string, and a type missing from the table falls back to the door image. It works
 * one way only; ConvertBack returns null.
 */
using com.cyrodor.Access.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls.Converters
{
    public class SensorTypeToImage : IValueConverter
    {
        /// <summary>
        /// An instance field, so each converter builds its own table; a new SensorType needs an
        /// entry here, or it shows the door image.
        /// </summary>
        private IDictionary<SensorType, string> SENSOR_TYPE_IMG_MAPPING = new Dictionary<SensorType, string>()
        {
            { SensorType.DOOR, "sensor_door.png" },
            { SensorType.GATE, "sensor_parking.png" },
            { SensorType.COMPUTER, "sensor_computer.png" },
            { SensorType.DOOR_WITH_RELAY, "sensor_door_with_relay.png" },
            { SensorType.ELEVATOR, "sensor_elevator.png" },
            { SensorType.PRINTER, "sensor_printer.png" },
            { SensorType.WORKSTATION, "sensor_workstation.png" },
            { SensorType.VIRTUAL_WALLETS, "sensor_virtua_wallets.png" },
            { SensorType.MEETING_SPACE, "sensor_meeting_space.png" },
            { SensorType.DOOR_STRIKE, "sensor_door_strike.png" },
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws on a value that is not a Reader, and nothing here catches it.
            Reader data = ((Reader)value);

            if (data == null)
            {
                return string.Empty;
            }

            var sensorType = data.SensorType;
            var imgInString = "sensor_door.png";

            // Membership is checked before indexing, so the indexer never raises
            // KeyNotFoundException.
            if (SENSOR_TYPE_IMG_MAPPING.Keys.Contains(sensorType))
            {
                imgInString = SENSOR_TYPE_IMG_MAPPING[sensorType];
            }

            return imgInString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
