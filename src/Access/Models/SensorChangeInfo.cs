/*
 * Pairs a change status with the reader lists before and after a change. The parameterless form
 * starts as Offline with both lists null.
 */
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class SensorChangeInfo
    {
        public SensorChangeStatus Status { get; set; } = SensorChangeStatus.Offline;
        public IList<Reader> NewReaders { get; set; }
        public IList<Reader> OldReaders { get; set; }

        public SensorChangeInfo()
        {
        }

        public SensorChangeInfo(SensorChangeStatus status, IList<Reader> newReaders, IList<Reader> oldReaders)
        {
            // The lists are stored as given, so callers share them with this object.
            Status = status;
            NewReaders = newReaders;
            OldReaders = oldReaders;
        }
    }
}
