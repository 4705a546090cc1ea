using System;
using System.Threading.Tasks;
using Polly;
using Polly.RateLimit;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// Guards the sign-in page's buttons against repeated taps (used by
    /// CredentialPage.onClickHelp).
    /// </summary>
    public static class Validator
    {
        public static readonly RateLimiter RateLimiter = new RateLimiter(1, TimeSpan.FromSeconds(1));
    }

    /// <summary>
    /// Lets an action run at most numberOfExecutions times per time span (Polly's rate limit); a
    /// run asked for beyond that is dropped.
    /// </summary>
    public class RateLimiter
    {
        private readonly IAsyncPolicy iPolicy;

        public RateLimiter(int numberOfExecutions, TimeSpan perTimeSpan)
        {
            iPolicy = Policy.RateLimitAsync(numberOfExecutions, perTimeSpan);
        }

        public async Task Run(Func<Task> action, Context context)
        {
            try
            {
                await iPolicy.ExecuteAsync(ctx => action(), context ?? new Context());
            }
            catch (RateLimitRejectedException)
            {
                // A tap within the time span of the one before: dropped.
            }
        }
    }
}
