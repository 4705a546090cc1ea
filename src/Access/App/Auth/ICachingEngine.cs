namespace App.Auth
{
    /// <summary>
    /// The response cache that ApiClientBase.SetResponseCache takes.
    /// </summary>
    public interface ICachingEngine<TKey, TValue>
    {
        bool hasItem(TKey key);

        TValue getItem(TKey key);

        void putItem(TKey key, TValue value);

        void deleteItem(TKey key);
    }
}
