/*
 * Logs a posted API event at debug level and forwards it to the base manager's SendEventNoWait
 * without waiting.
 */
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using com.cyrodor.Access.Models.Protos;
using ProtoBuf;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers.Events
{
	public class ApiEventManager : EventBaseManager<ApiEventStats>
    {
		public ApiEventManager(){
		}

		public void post(object eventData) {
            // Expects an ApiEventStats, since EventResult is read straight after the cast.
            var apiEvent = eventData as ApiEventStats;
            // Events still at NONE skip only the debug line and are sent just the same.
            if (apiEvent.EventResult != EventResult.NONE)
            {
                var tag = string.IsNullOrEmpty(apiEvent.Tag) ? "API Event" : apiEvent.Tag;
                var type = StatsLogType.POST.ToString();
                var totalTime = apiEvent.getTotalTimeMiliseconds();
                Log.Debug(tag, string.Format("{0}: RequestUrl: {1} - Result: {2} - ErrorCode: {3} - Time (ms): {4}", type, apiEvent.RequestUrl, apiEvent.EventResult, apiEvent.ErrorCode, totalTime));
			}

			this.SendEventNoWait(apiEvent);
		}
    }
}
