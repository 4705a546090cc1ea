/*
 * Filter criteria for the monitoring view. It holds the sensor type, the action and its event type
 * names, a time frame with optional start and end dates, and a choice between everyone or a chosen
 * list of users and sensors.
 */
using System;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class FilterMonitoringInfo : BaseFilterInfo
    {
        public enum FilterMonitoringPerson
        {
            EVERY_PERSON_IN_ACCOUNT,
            BY_A_LIST_OF_PEOPLE
        }

        public SensorType SensorType { get; set; }

        public enum FilterMonitoringEventType
        {
            ALL_TYPE,
            BY_A_LIST_OF_TYPE
        }

        public enum ActionFilter
        {
            ALL_EVENTS,
            OPEN_DOOR,
            COMPUTER_LOGIN,
            WINDOW_HELLO,
            LAST_LOCATION_SEEN,
        }

        public ActionFilter ActionType { get; set; }

        private IList<string> actionEventTypes;

        /// <summary>
        /// Filled lazily from ActionType, so OPEN_DOOR yields ["OPEN_DOOR"]. ALL_EVENTS and
        /// LAST_LOCATION_SEEN give null unless set. Once filled, it does not follow later changes
        /// to ActionType.
        /// </summary>
        public IList<string> ActionEventTypes {
            get {
                if (actionEventTypes == null && ActionType != ActionFilter.LAST_LOCATION_SEEN && ActionType != ActionFilter.ALL_EVENTS)
                {
                    actionEventTypes = new List<string> {  Enum.GetName(typeof(ActionFilter), ActionType) };
                }
                return actionEventTypes;
            }
            set 
            {
                actionEventTypes = value;
            } 
        }

        public FilterMonitoringTimeFrame TimeFrame { get; set; }

        /// <summary>
        /// Most values count minutes: 5, 30 and 120, and 43200 = 30 × 24 × 60 for thirty days.
        /// ANYTIME is 0.
        /// </summary>
        public enum FilterMonitoringTimeFrame
        {
            ANYTIME = 0,
	        THE_LAST_30_DAYS =43200,
	        THE_LAST_5_MINUTES = 5,
	        THE_LAST_30_MINUTES = 30,
	        THE_LAST_2_HOURS = 120,
	        SEEN_A_SPECIFIC_TIME_DATE = 121
        }

        public DateTime StartDate { get; set; } = DateTime.MinValue;
        public DateTime EndDate { get; set; } = DateTime.MinValue;

        public FilterMonitoringPerson PersonType { get; set; }

        public IList<User> Users { get; set; }

        public int SensorSelectedIndex { get; set; }

        public IList<Reader> Sensors { get; set; }
    }
}
