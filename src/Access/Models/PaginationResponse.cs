using System.Collections.Generic;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// One page of records the server answered (used by WalletAuthVerificationPage, which reads
    /// the first of its Results).
    /// </summary>
    public class PaginationResponse<T>
    {
        public PaginationResponse(IList<T> results)
        {
            Results = results ?? new List<T>();
        }

        public IList<T> Results { get; }
    }
}
