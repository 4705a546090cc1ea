using System;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The readers stored on this device as the sensor parameter pages resolve them from their
    /// page services (used by BaseParamsPage): handed on to the reader manager's store.
    /// </summary>
    public class ReaderLocalService
    {
        /// <summary>
        /// Deletes every stored reader the condition holds for.
        /// </summary>
        public Task deleteAllAsync(Func<Reader, bool> condition)
        {
            return global::Platform.ManagerRegistry.Readers.DeleteAllAsync(condition);
        }
    }
}
