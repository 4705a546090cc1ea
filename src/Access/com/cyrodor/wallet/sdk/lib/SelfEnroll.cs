using System;
using com.cyrodor.Access.Models;
using Platform;

namespace com.cyrodor.wallet.sdk.lib
{
    /// <summary>
    /// The start of a self-enrolment at a reader, as the enrolment page asks for it (used by
    /// AddCredential): the reader's uuid and the environment named.
    /// </summary>
    public class SelfEnrollRequest
    {
        public string uuid { get; set; }
        public string env { get; set; }

        public SelfEnrollRequest(string uuid, string env = null)
        {
            this.uuid = uuid;
            this.env = env;
        }
    }

    /// <summary>
    /// The answer to a SelfEnrollRequest the server accepted: library is the card system the
    /// card is enrolled into, workflow_id the serial of the reader the enrolment runs at.
    /// </summary>
    public class SelfEnrollResponse
    {
        public string library { get; set; }
        public string workflow_id { get; set; }
    }

    /// <summary>
    /// Why a SelfEnrollRequest was refused, in words the user is shown.
    /// </summary>
    public class SelfEnrollError
    {
        public string humanMessage { get; set; }

        public SelfEnrollError(string humanMessage)
        {
            this.humanMessage = humanMessage;
        }
    }

    /// <summary>
    /// The running self-enrolment's data (PersistentData.enrollment.selfEnrollData): the card
    /// system (library) and the reader serial (workflowId) from the accepted request.
    /// </summary>
    public class SelfEnrollData
    {
        public string library { get; set; }
        public string workflowId { get; set; }
    }

    /// <summary>
    /// One event of a running self-enrolment: its name and the step it stands for.
    /// </summary>
    public class SelfEnrollEvent
    {
        public string eventName { get; set; }
        public com.cyrodor.wallet.sdk.lib.Models.SelfEnrollStep step { get; set; }

        public SelfEnrollEvent(string eventName, com.cyrodor.wallet.sdk.lib.Models.SelfEnrollStep step)
        {
            this.eventName = eventName;
            this.step = step;
        }
    }

    /// <summary>
    /// What a self-enrolment hands its event callback: data&lt;T&gt;() gives the carried event.
    /// </summary>
    public class SelfEnrollMessage
    {
        private readonly object payload;

        public SelfEnrollMessage(object payload)
        {
            this.payload = payload;
        }

        public T data<T>()
        {
            return (T)payload;
        }
    }

    /// <summary>
    /// Told when the phone is connected to the reader and the card part of the enrolment begins.
    /// </summary>
    public class SelfEnrollAuthListener
    {
        private readonly Action onAuthenticated;

        public SelfEnrollAuthListener(Action onAuthenticated)
        {
            this.onAuthenticated = onAuthenticated;
        }

        public void Authenticated()
        {
            onAuthenticated?.Invoke();
        }
    }

    /// <summary>
    /// The reader a scanned peripheral was matched to (peripheral.data&lt;Reader&gt;()).
    /// </summary>
    public static class PeripheralEntryData
    {
        public static T data<T>(this PeripheralEntry<com.cyrodor.wallet.authV2.Models.BluetoothPeripheralV2> entry) where T : class
        {
            return entry?.AssignedReader as T;
        }
    }

    /// <summary>
    /// The wallet's kept state: the running self-enrolment's data and the usage counters, which
    /// are kept in the app's LocalSettings.
    /// </summary>
    public class PersistentData
    {
        private static readonly PersistentData instance = new PersistentData();

        public static PersistentData GetInstance()
        {
            return instance;
        }

        public EnrollmentData enrollment { get; } = new EnrollmentData();
        public AnalyticsData analytics { get; } = new AnalyticsData();

        public class EnrollmentData
        {
            public object selfEnrollData { get; set; } = new SelfEnrollData();
        }

        public class AnalyticsData
        {
            private const string COUNT = "Count";

            /// <summary>
            /// "Count" adds one to the key's counter; any other value is kept as the key's value.
            /// </summary>
            public void Update(string key, string value)
            {
                var settings = LocalSettings.Get();
                var storeKey = "analytics." + key;
                if (value == COUNT)
                    settings.AddOrUpdateValue(storeKey, settings.GetValueOrDefault(storeKey, 0) + 1);
                else
                    settings.AddOrUpdateValue(storeKey, value);
            }
        }
    }
}
