/*
 * Parses the state of a requested call from server JSON. The five keys are mapped onto plain
 * properties through the field map. Building a POST or PUT body throws, so the model is read-only
 * toward the server. LastUpdateAt is not in the map and is set by the caller.
 */
using System;
using Cyteno.Core.JSON;
using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    public class RequestCallResult: BaseIdentity
    {
        private const string TIME_BLOCK_API = "TIME_BLOCK";
        private const string SID_API = "SID";
        private const string STATUS_API = "STATUS";
        private const string SUCCESS_API = "SUCCESS";
        private const string MESSAGE_API = "MESSAGE";

        public long timeBlock { get; set; }
        public string sid { get; set; }
        public string status { get; set; }
        public bool success { get; set; }
        public string message { get; set; }

        public RequestCallResult():base()
        {

        }

        public RequestCallResult(JSONObject json)
        {
            this.Parse(json);
        }

        protected override IDictionary<string, string> fieldMap()
        {
            // The base map is extended, so the identity keys of BaseIdentity still parse alongside
            // the call fields.
            var map = base.fieldMap();
            map[TIME_BLOCK_API] = "timeBlock";
            map[SID_API] = "sid";
            map[STATUS_API] = "status";
            map[SUCCESS_API] = "success";
            map[MESSAGE_API] = "message";

            return map;
        }

        protected override JSONObject toPost()
        {
            // Throws on every call; there is no request body for this model.
            throw new NotSupportedException("RequestCallResult is a special entity. Don't support ToPost in model.");
        }

        protected override JSONObject toPut()
        {
            throw new NotSupportedException("RequestCallResult is a special entity. Don't support ToPut in model.");
        }

        /// <summary>
        /// When this state of the call was read (the activation page shows the latest one).
        /// </summary>
        public DateTime LastUpdateAt { get; set; }

        /// <summary>
        /// The call was answered and has ended (the same "completed" status getCallStatusString
        /// shows as done).
        /// </summary>
        public bool IsCompletedCall()
        {
            // The comparison ignores case, so "Completed" also counts. A null status gives false.
            return string.Equals(status, "completed", StringComparison.OrdinalIgnoreCase);
        }
    }
}
