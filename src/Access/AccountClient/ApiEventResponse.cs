/*
 * Carries the outcome of one tracked HTTP call into EventTracker.endApi. That method joins the URL
 * and data into the key of the record startApi cached, then copies the result and error code onto
 * it.
 */
using com.cyrodor.Access.Models.Events;
using System.Runtime.CompilerServices;

namespace AccountClient
{
    public class ApiEventResponse
    {
        [SpecialName]
        public string GetRequestUrl() => requestUrl;

        [SpecialName]
        public void SetRequestUrl(string value) => requestUrl = value;

        [SpecialName]
        public string GetData() => data;

        [SpecialName]
        public void SetData(string value) => data = value;

        [SpecialName]
        public EventResult GetResult() => result;

        [SpecialName]
        public void SetResult(EventResult value) => result = value;

        [SpecialName]
        public string GetErrorCode() => errorCode;

        [SpecialName]
        public void SetErrorCode(string value) => errorCode = value;

        /// <summary>
        /// Together with data, this must match the strings given to startApi exactly, because the
        /// two are concatenated into the cache key; otherwise endApi finds no record and does
        /// nothing.
        /// </summary>
        private string requestUrl;

        private string data;

        private EventResult result;

        private string errorCode;
    }
}
