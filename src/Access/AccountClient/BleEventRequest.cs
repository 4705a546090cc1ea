/*
 * Input to EventTracker.startBle, which stamps the reader with a new stats id and describes it in
 * the BLE record. The command hex becomes the record's command string and the user id is attached;
 * a null reader means nothing is recorded.
 */
using com.cyrodor.Access.Models;
using System.Runtime.CompilerServices;

namespace AccountClient
{
    public class BleEventRequest
    {
        [SpecialName]
        public Reader GetReader() => reader;

        [SpecialName]
        public void SetReader(Reader value) => reader = value;

        [SpecialName]
        public string GetCommandHex() => commandHex;

        [SpecialName]
        public void SetCommandHex(string value) => commandHex = value;

        [SpecialName]
        public long GetUserId() => userId;

        [SpecialName]
        public void SetUserId(long value) => userId = value;

        private Reader reader;

        private string commandHex;

        private long userId;
    }
}
