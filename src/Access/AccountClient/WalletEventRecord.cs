/*
 * Holds the mutable state of one wallet event: reader, last event result, page title, tag, extra
 * information and message. Each value is read and replaced through a get/set method pair that does
 * no validation or locking.
 */
using System.Net.Http.Headers;
using com.cyrodor.Access.Models.Protos;
using Reader = com.cyrodor.Access.Models.Reader;
using DXResp = com.cyrodor.Access.Models.Events.EventResult;

namespace AccountClient
{
    public class WalletEventRecord
    {
		Reader currentReader;
        public Reader GetCurrentReader()
        {
            return currentReader;
        }

        public void SetCurrentReader(Reader value)
        {
            currentReader = value;
        }

        /// <summary>
        /// Keeps only the latest result, because each SetLastEventResult call overwrites the
        /// previous one.
        /// </summary>
        DXResp lastEventResult;
        public DXResp GetLastEventResult()
        {
            return lastEventResult;
        }

        public void SetLastEventResult(DXResp value)
        {
            lastEventResult = value;
        }

		/// <summary>
		/// Page title and tag stay null until set, unlike the message below.
		/// </summary>
		string pageTitle;
		public string GetPageTitle()
        {
            return pageTitle;
        }

        public void SetPageTitle(string value)
        {
            pageTitle = value;
        }

		string tag;
		public string GetTag()
        {
            return tag;
        }

        public void SetTag(string value)
        {
            tag = value;
        }

		WalletEventExtraInformation extraInformation;
		public WalletEventExtraInformation GetExtraInformation()
        {
            return extraInformation;
        }

        public void SetExtraInformation(WalletEventExtraInformation value)
        {
            extraInformation = value;
        }

		/// <summary>
		/// Starts empty, so GetMessage returns an empty string rather than null before any
		/// SetMessage call. SetMessage does no check, so it can still store null.
		/// </summary>
		string message = string.Empty;
		public string GetMessage()
        {
            return message;
        }

        public void SetMessage(string value)
        {
            message = value;
        }

    }
}
