/*
 * Sends event statistics records to the portal. Three thin subclasses fix ModelClient's model type
 * to ApiEventStats, EventStats or BleEventStats. Their shared create method posts the model with
 * postV3 to the event path, under the given user's account and user ID.
 */
using System.Threading;
using System.Threading.Tasks;
using Accounts;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Cyteno.Core.Webs;

namespace App.Auth
{
    public class ApiEventStatsClient : ModelClient<ApiEventStats>
    {
        public ApiEventStatsClient(PortalClient endPoint) : base(endPoint)
        {
        }
    }

    public class EventStatsClient : ModelClient<EventStats>
    {
        public EventStatsClient(PortalClient endPoint) : base(endPoint)
        {

        }
    }


    public class BleEventStatsClient : ModelClient<BleEventStats>
    {
        public BleEventStatsClient(PortalClient endPoint) : base(endPoint)
        {
        }
    }

    /// <summary>
    /// T must be a reference type that implements Model and has a parameterless constructor.
    /// </summary>
    public class ModelClient<T>: ApiResource<T> where T : class, Model, new()
    {
        public ModelClient(PortalClient endPoint)  : base(endPoint)
        {
        }
        
        public Task<T> create(User user, T model, CancellationToken cancellationToken = default)
        {
            // All three stats types post to the same event path. Which record is sent depends only
            // on the serialized model.
            return postV3(user.AccountID, CyrodorPaths.event_, model, user.ID, cancellationToken);
        }
    }
}
