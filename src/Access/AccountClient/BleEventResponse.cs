/*
 * Input to EventTracker.endBle, which finds the open BLE record through the reader's EventStatsId.
 * It copies the result, error code and data length onto that record, publishes it and drops it.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using System.Runtime.CompilerServices;

namespace AccountClient
{
    public class BleEventResponse
    {
        [SpecialName]
        public Reader GetReader() => reader;

        [SpecialName]
        public void SetReader(Reader value) => reader = value;

        [SpecialName]
        public EventResult GetResult() => result;

        [SpecialName]
        public void SetResult(EventResult value) => result = value;

        [SpecialName]
        public string GetErrorCode() => errorCode;

        [SpecialName]
        public void SetErrorCode(string value) => errorCode = value;

        [SpecialName]
        public int GetDataLength() => dataLength;

        [SpecialName]
        public void SetDataLength(int value) => dataLength = value;

        /// <summary>
        /// When this is null, endBle only writes a debug line, and the record started for the
        /// reader stays cached.
        /// </summary>
        private Reader reader;

        private EventResult result;

        private string errorCode;

        private int dataLength;
    }
}
