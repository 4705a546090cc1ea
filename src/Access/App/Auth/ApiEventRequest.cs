/*
 * Input to EventTracker.startApi, which opens an HTTP event record for userId and caches it under
 * the request URL followed by the data; an ApiEventResponse with the same two strings closes it.
 */
namespace App.Auth
{
    public class ApiEventRequest
    {
        private string requestUrl;

        /// <summary>
        /// May be null; C# string concatenation treats a null part as empty, so null data and ""
        /// data give the same key.
        /// </summary>
        private string data;

        private long userId;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetRequestUrl() => requestUrl;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetRequestUrl(string value) => requestUrl = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetData() => data;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetData(string value) => data = value;

        [System.Runtime.CompilerServices.SpecialName]
        public long GetUserId() => userId;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetUserId(long value) => userId = value;
    }
}
