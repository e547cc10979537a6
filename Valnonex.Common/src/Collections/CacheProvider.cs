/*
 * Builds a new CollectionCache, each with its own MemoryCache, on every call. Two calls with the
 * same name therefore give independent caches, with either the default 600-second entry lifetime
 * or a given lifetime in seconds.
 */
namespace Valnonex.Common.Collections
{
    public class CacheProvider : ICacheProvider
    {
        public ICollectionCache<TKey, TValue> Create<TKey, TValue>(string name) where TValue: class
        {
            return new CollectionCache<TKey, TValue>(name);
        }

        public ICollectionCache<TKey, TValue> Create<TKey, TValue>(string name, int cacheLifeTime) where TValue : class
        {
            return new CollectionCache<TKey, TValue>(name, cacheLifeTime);
        }
    }
}
