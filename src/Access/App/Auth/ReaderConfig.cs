/*
 * Holds reader settings in private fields behind get and set method pairs, plus a reader-list
 * filter property. The setters store whatever they are given without any checks, and the getters
 * return it unchanged.
 */
using com.cyrodor.Access.Models;

namespace App.Auth
{
    public class ReaderConfig
    {
        private string _readerId;
        /// <summary>
        /// Stays -1 until SetTimeout is called, and GetTimeout returns it as is.
        /// </summary>
        private long _timeout = -1;
        private string _readerName;
        /// <summary>
        /// Likewise stays -1 until SetRetryCount is called.
        /// </summary>
        private int _retryCount = -1;
        /// <summary>
        /// Holds the enum's zero value until SetPollingType is called.
        /// </summary>
        private ReaderPollingType _pollingType;

        /// <summary>
        /// The reader-list filter that ReaderClient.ListByCompany sends, with the company key and
        /// paging written into it.
        /// </summary>
        public Cyteno.Core.JSON.JSONObject AbleReaderFilter { get; set; }

        public string GetReaderId()
        {
            return _readerId;
        }

        public void SetReaderId(string value)
        {
            _readerId = value;
        }

        public long GetTimeout()
        {
            return _timeout;
        }

        public void SetTimeout(long value)
        {
            _timeout = value;
        }

        public string GetReaderName()
        {
            return _readerName;
        }

        public void SetReaderName(string value)
        {
            _readerName = value;
        }

        public int GetRetryCount()
        {
            return _retryCount;
        }

        public void SetRetryCount(int value)
        {
            _retryCount = value;
        }

        public ReaderPollingType GetPollingType()
        {
            return _pollingType;
        }

        public void SetPollingType(ReaderPollingType value)
        {
            _pollingType = value;
        }
    }
}
