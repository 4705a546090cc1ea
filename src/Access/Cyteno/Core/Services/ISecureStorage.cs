using System;
using System.Threading.Tasks;

namespace Cyteno.Core.Services
{
    /// <summary>
    /// Stored values are strings only. Remove is synchronous while get and set are asynchronous.
    /// </summary>
    public interface ISecureStorage
    {
        /// <summary>
        /// Acquires string value associated to key
        /// </summary>
        /// <returns>Task with string result</returns>
        /// <param name="key">Name.</param>
        Task<string> GetAsync(string key);

        /// <summary>
        /// Removes key value pair from store
        /// </summary>
        /// <returns>The remove.</returns>
        /// <param name="key">Key.</param>
        bool Remove(string key);

        /// <summary>
        /// Stores a key value pair
        /// </summary>
        /// <returns>Task for await</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        Task SetAsync(string key, string value);
    }
}
