/*
 * Base record for timed events sent as stats: fieldMap maps output keys to its properties on top
 * of UserIdentity's map, and toJsonCustom shapes what is written. Counts and total time below 1
 * are left out, and ExtraInformation is written as the hex of its protobuf bytes. parseCustom
 * skips that key, so ExtraInformation is never read back. TotalTime is derived from RequestTime
 * and UpdatedTime rather than stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cyteno.Core;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using com.cyrodor.Access.Models.Protos;
using ProtoBuf;
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models.Events
{
    public class EventStats : UserIdentity
    {
        public EventStats() { }

        public const string RESULT_API = "RESULT";

        public const string EVENT_TIME_API = "EVENT_TIME";

        public const string REQUEST_TIME_API = "REQUEST_TIME";

        public const string RESPONSE_TIME_API = "RESPONSE_TIME";

        public const string ERROR_CODE_API = "ERROR_CODE";

        public const string MESSAGE_API = "MESSAGE";

        public const string TYPE_API = "TYPE";

        public const string EXTRA_API = "EXTRA_INFO";

        public const string NUMBER_OF_CALLS_API = "NUMBER_OF_CALLS";

        public const string NUMBER_OF_FAILED_ATTEMPTS_API = "NUMBER_OF_FAILED_ATTEMPTS";

        public const string TOTAL_TIME_API = "TOTAL_TIME";

        public const string APP_VERSION_API = "APP_VERSION";

        /// <summary>
        /// Computed on each read; the empty setter lets a serializer assign it without effect.
        /// </summary>
        public long TotalTime { get { return this.getTotalTimeMiliseconds(); } set { /*hack for serializing*/ } }

        public int NumberOfCalls { get; set; }

        public int NumberOfFailedAttempts { get; set; }

        public EventResult EventResult { get; set; }
        [JsonIgnore]
        public string Result { get { return this.EventResult.ToString(); } set { } }

        public EventType EventType { get; set; }

        /// <summary>
        /// App version and build number joined by a dot, e.g. version 3.2 and build 45 give
        /// "3.2.45"; the setter discards input.
        /// </summary>
        public string AppVersion { get { return Device.Info.AppVersion + "." + Device.Info.GetAppBuildNumber(); } set { } }

        [JsonIgnore]
        public string EventTypeAsString
        {
            get { return this.EventType.ToString(); }
            set { }
        }

        /// <summary>
        /// -1 means not yet stamped; RequestTime and UpdatedTime both have to be set for TotalTime
        /// to be computed.
        /// </summary>
        public long RequestTime { get; set; } = -1;

        public long EventTime { get; set; } = -1;

        public long UpdatedTime { get; set; } = -1;

        public string ErrorCode { get; set; } = string.Empty;

        public string ErrorDescription { get; set; } = string.Empty;

        public string Tag { get; set; } = string.Empty;

        /// <summary>
        /// A field rather than a property, created non-null, so EXTRA_INFO is written for every
        /// record unless it is set to null.
        /// </summary>
        public WalletEventExtraInformation ExtraInformation = new WalletEventExtraInformation();

        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();

            map[RESULT_API] = nameof(Result);

            map[EVENT_TIME_API] = nameof(EventTime);

            map[REQUEST_TIME_API] = nameof(RequestTime);

            map[RESPONSE_TIME_API] = nameof(UpdatedTime);

            map[ERROR_CODE_API] = nameof(ErrorCode);

            map[MESSAGE_API] = nameof(ErrorDescription);

            map[TYPE_API] = nameof(EventTypeAsString);

            map[EXTRA_API] = nameof(ExtraInformation);

            map[NUMBER_OF_CALLS_API] = nameof(NumberOfCalls);

            map[NUMBER_OF_FAILED_ATTEMPTS_API] = nameof(NumberOfFailedAttempts);

            map[TOTAL_TIME_API] = nameof(TotalTime);

            map[APP_VERSION_API] = nameof(AppVersion);

            return map;
        }

        /// <summary>
        /// Difference of the two stamps, e.g. RequestTime 1000 and UpdatedTime 1250 give 250; if
        /// either is still -1 the result is -1.
        /// </summary>
        public long getTotalTimeMiliseconds()
        {
            if (this.RequestTime != -1 && this.UpdatedTime != -1)
            {
                return this.UpdatedTime - this.RequestTime;
            }

            return -1;
        }

        bool isNumberOfCallsInvalid(string key)
        {
            return string.Equals(key, NUMBER_OF_CALLS_API) && this.NumberOfCalls < 1;
        }

        bool isNumberOfFailedAttemptsInvalid(string key)
        {
            return string.Equals(key, NUMBER_OF_FAILED_ATTEMPTS_API) && this.NumberOfFailedAttempts < 1;
        }

        bool isTotalTimeInvalid(string key)
        {
            // A TotalTime below 1, including the unset -1 and a zero span, is treated as missing.
            return string.Equals(key, TOTAL_TIME_API) && this.TotalTime < 1;
        }

        protected override bool toJsonCustom(string key, JSONObject json)
        {
            // Returning true with nothing written leaves the key out of the output.
            if (isNumberOfCallsInvalid(key) || isNumberOfFailedAttemptsInvalid(key) || isTotalTimeInvalid(key))
            {
                return true;
            }

            if (string.Equals(key, EXTRA_API))
            {
                if (this.ExtraInformation != null)
                {
                    // Protobuf-net serializes the extra information, and its bytes go into the
                    // JSON as a hex string under EXTRA_INFO.
                    var stream = new MemoryStream();
                    Serializer.Serialize(stream, ExtraInformation);
                    var data = stream.ToArray();
                    json.Put(key, data.HexEncode());
                }

                // Handled even when ExtraInformation is null, so the key is then simply absent.
                return true;
            }


            return base.toJsonCustom(key, json);
        }

        protected override bool parseCustom(string key, JSONObject json)
        {
            // The hex form is not parsed back, so a parsed record keeps the ExtraInformation it
            // was constructed with.
            if (string.Equals(key, EXTRA_API))
            {
                return true;
            }

            return base.parseCustom(key, json);
        }
    }
}
