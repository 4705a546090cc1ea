/*
 * Event record that carries a timestamp both as text and as a long tick value. Both are plain
 * settable properties, so nothing here keeps them in agreement.
 */
using System;
using com.cyrodor.Access.Models;
using Cyteno.Core.Extensions;

namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class Event
    {
        public long ID { get; set; }
        public string Timestamp { get; set; }
        public long TimestampAsTicks { get; set; }
        public string ReaderName { get; set; }
        public string Response { get; set; }
        public string Request { get; set; }
        public string SendingStatus { get; set; }
        public string Action { get; set; }
        public string Username { get; set; }
        public string Location { get; set; }
        public string Type { get; set; }
        public bool Status { get; set; }
        public SensorType SensorType { get; set; }
        public string AppVersion { get; set; }
    }
}
