/*
 * Handles app UI events in two ways. post logs and sends events whose result has been set.
 * summaryTag logs the total time, replaces the startup reason with its translated text and hands
 * the event to AddUserInfoAndSendEvent. Both ignore events whose result is still NONE.
 */
using System.Collections.Generic;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models.Events;
using com.cyrodor.Access.Models.Protos;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers.Events
{
	public class AppUiEventManager : EventBaseManager<EventStats>
	{
        /// <summary>
        /// Maps raw startup reasons to translated text; translateReason leaves a reason with no
        /// entry unchanged.
        /// </summary>
        IDictionary<string, string> reasonTranslationMapping = new Dictionary<string, string>()
        {
            { "User", TranslationData.APP_STARTUP_USER_REASON },
            { "AppBleRestoration", TranslationData.APP_STARTUP_BLE_REASON },
        };

		public AppUiEventManager()
		{
		}

		public void post(object eventData) {
            var appEvent = eventData as EventStats;
            // Unlike the API manager, an event still at NONE is neither logged nor sent here.
            if (appEvent.EventResult != EventResult.NONE)
            {
                var tag = string.IsNullOrEmpty(appEvent.Tag) ? "App UI Event" : appEvent.Tag;
                var type = StatsLogType.POST.ToString();
                Log.Debug(tag, string.Format("{0}: UserID: {1} - ErrorCode: {2} - ErrorDescription: {3}", type, appEvent.UserID, appEvent.ErrorCode, appEvent.ErrorDescription));

                this.SendEventNoWait(appEvent);
            }

            
        }

        WalletEventExtraInformation translateReason(WalletEventExtraInformation eventExtraInformation)
        {
            // Rewrites the reason in place on the passed object; for example "User" becomes
            // TranslationData.APP_STARTUP_USER_REASON. A null object or an unmapped reason is
            // returned unchanged.
            if(eventExtraInformation != null && reasonTranslationMapping.ContainsKey(eventExtraInformation.startupReason))
            {
                eventExtraInformation.startupReason = reasonTranslationMapping[eventExtraInformation.startupReason];
                return eventExtraInformation;
            }
            return eventExtraInformation;
        }
        public void summaryTag(object eventData)
        {
            var tagEvent = eventData as EventStats;
            if (tagEvent.EventResult != EventResult.NONE)
            {
                var tag = tagEvent.Tag;
                var totalTime = tagEvent.getTotalTimeMiliseconds();

                Log.Debug(tag, string.Format("Summary: total time (ms): {0}", totalTime));

                // Translation runs before sending, so the outgoing event carries the translated
                // reason.
                tagEvent.ExtraInformation = translateReason(tagEvent.ExtraInformation);
                AddUserInfoAndSendEvent(tagEvent);
            }
        }
    }
}
