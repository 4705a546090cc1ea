using Caching;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The bounded key-value cache under the name and lower-case members the admin installer page
    /// calls: it is Caching.BoundedCache, get/set/clear handing on to its Get/Put/Clear.
    /// </summary>
    public class UtilityCaching<TKey, TValue> : BoundedCache<TKey, TValue>
    {
        public UtilityCaching(uint maxCount) : base(maxCount)
        {
        }

        public TValue get(TKey key)
        {
            return Get(key);
        }

        public void set(TKey key, TValue value)
        {
            Put(key, value);
        }

        public void clear()
        {
            Clear();
        }
    }
}
