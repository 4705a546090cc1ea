/*
 * Sends events of one type to a server through the overridable PostEvent, and stores events that
 * fail to post so that Resend can push them later. Callers use SendEvent or its fire-and-forget
 * forms, which go through doSend. On a successful post, doSend deletes the local copy; on a
 * failure or for a simulator session, it saves the event. Resend walks every stored user's saved
 * events, re-authenticating users other than the logged-in one. The two counters record runs of
 * failed sends.
 */
using com.cyrodor.Access.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AccessUtilities;
using Platform;
using Cyteno.Core.Services;

namespace com.cyrodor.Access.BL.Managers
{
    public class EventBaseManager<T> : UserGenericManager<T> where T : UserIdentity, new()
    {
        /// <summary>
        /// Count of sends that threw in a row; reset to 0 when a send returns an event.
        /// </summary>
        private int iEventSent;
        /// <summary>
        /// Time of the first failure in the current run; reset to DateTime.MinValue on success.
        /// </summary>
        private DateTime iEventLastSent = DateTime.MinValue;

        public void AddUserInfoAndSendEvent(T bleEvent){
            var logueduser = GetActiveUser(false);
            if (logueduser != null)
                bleEvent.UserID = logueduser.ID;
            // Fire-and-forget. When no user is logged in, the event keeps whatever UserID it
            // already has.
            SendEventNoWait(bleEvent);
        }

        public void SendEventNoWait(T eventReport)
        {
            TaskRunner.RunAndNoWait(SendEvent(eventReport));
        }

        public async Task SendEvent(T eventReport) {

            try
            {
                var resultEvent = await doSend(eventReport);
                // A null result means the event was saved unposted, which leaves both counters
                // unchanged. Only exceptions count as failures. Example: three throws give
                // iEventSent 3, and iEventLastSent is set at the first.
                if (resultEvent != null)
                {
                    iEventSent = 0;
                    iEventLastSent = DateTime.MinValue;
                }
            }
            catch (Exception e)
            {
                Log.Error(TAG, "Queue work error: " + e.Message);
                if(iEventSent == 0)
                    iEventLastSent = DateTime.Now;
                iEventSent++;
            }
        }

        /// <summary>
        /// With the default false, every send goes through the queued save/delete path. Overrides
        /// returning true post directly, with no local save or delete.
        /// </summary>
        protected virtual bool IsHasUserInApiContext(long userId) { 
             return false;
        }

        protected virtual Task<T> PostEvent(User user, T eventReport)
        {
            // By default no event posts, so each one ends up saved for Resend.
            return Task.FromResult(default(T));
        }

        private async Task<T> doSend(T eventReport, User user = null, bool save = true)
        {
            if(user == null)
                user = GetActiveUser();

            // GetActiveUser() is used when no user is given; its result is dereferenced here
            // without a null check.
            if (IsHasUserInApiContext(user.ID))
            {
                return await PostEvent(user, eventReport);
            }

            // Queued under the event's id, with ConnectivityManager.TIMEOUT seconds for both time
            // spans.
            var localReport = await WorkQueue.ExecuteWorkAsync(async (cancellationToken) => {
        
                var resultEvent = await PostEvent(user, eventReport);
                if (resultEvent != null && save)
                {
                    Cyteno.Core.Services.Log.Debug(TAG, "ResultEvent OK: " + eventReport.GetType().Name);
                    if (!SessionState.GetInstance().IsSimulator)
                    {
                        resultEvent.UserID = user.ID;
                        return DeletePosted(resultEvent);
                    }
                }
                // When save is false, as in Resend, a posted event is returned without deleting
                // its local copy; the caller deletes it.
                if (resultEvent != null && !save)
                {
                    return resultEvent;
                }
                // Reached on a failed post or for simulator users.
                return await SaveAsUnposted(eventReport, user);
                }
                , eventReport.ID, TimeSpan.FromSeconds(ConnectivityManager.TIMEOUT), TimeSpan.FromSeconds(ConnectivityManager.TIMEOUT));

            return localReport;
        }

        /// <summary>
        /// Removes the local copy of a posted event; the posted event is returned.
        /// </summary>
        private T DeletePosted(T postedEvent)
        {
            Delete(postedEvent.ID);
            return postedEvent;
        }

        /// <summary>
        /// Keeps the event in local storage under its user, for Resend; null is returned, as
        /// nothing was posted.
        /// </summary>
        private async Task<T> SaveAsUnposted(T eventReport, User user)
        {
            eventReport.UserID = user.ID;
            await Set(eventReport);
            return default(T);
        }

        /// <summary>
        /// Does nothing when offline. Each stored event is sent with save false and deleted only
        /// when the post returns a result. A failed post saves the event again under its user.
        /// </summary>
        public async Task Resend()
        {
            var isConnected = await ConnectivityChecker.CheckInternetAlive();
           
            if (!isConnected) return;

            Cyteno.Core.Services.Log.Debug(TAG,"Resend begin - " + typeof(T).Name);
            var users = await ManagerRegistry.Users.GetAllAsync();
            var logueduser = GetActiveUser(false);
            if (users != null && users.Count > 0) { 
            
                foreach (User user in users)
                {
                    var eventsID = ListAllIds(user.ID);
                    if (eventsID != null && eventsID.Length > 0)
                    {
                        Cyteno.Core.Services.Log.Debug(TAG, "Resend " + typeof(T).Name);
                        for (int j = 0; j < eventsID.Length; j++)
                        {
                            T localEventReport = Get(Convert.ToInt64(eventsID[j]));
                            if (localEventReport != null)
                            {
                                var id = localEventReport.ID;
                                // This runs once per stored event, so a user who is not logged in
                                // is re-authenticated for every event. If re-authentication gives
                                // null, the event stays stored.
                                var resendUser = logueduser == null || user.ID != logueduser.ID ? (await ManagerRegistry.Authentication.ReAuthenticate(user, false)) : logueduser;
                                if (resendUser != null)
                                {
                                    
                                    var result = await doSend(localEventReport, resendUser, false);
                                    if (result != null)
                                        Delete(id);

                                }
                                localEventReport = default(T);
                            }
                        
                        }

                    }
                }
            }
        }
    }
}
