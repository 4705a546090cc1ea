using System.Collections.Generic;

namespace App.Access
{
    /// <summary>
    /// A small keyed table (LoginManager keeps captcha indexes, SSO tokens, session ids and
    /// account keys in it); GetValue gives the default for a missing key.
    /// </summary>
    public class TranslatorHelper<TKey, TValue>
    {
        private readonly IDictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();

        public bool HasKey(TKey key) => key != null && items.ContainsKey(key);

        public void Add(TKey key, TValue value) => items.Add(key, value);

        public bool Remove(TKey key) => items.Remove(key);

        public TValue GetValue(TKey key) => key != null && items.TryGetValue(key, out var value) ? value : default(TValue);
    }
}
