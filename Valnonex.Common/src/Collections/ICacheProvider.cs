/*
 * Contract for creating named caches of class-typed values, optionally with an entry lifetime in
 * seconds.
 */
namespace Valnonex.Common.Collections
{
    public interface ICacheProvider
    {
        ICollectionCache<TKey, TValue> Create<TKey, TValue>(string name) where TValue : class;
        ICollectionCache<TKey, TValue> Create<TKey, TValue>(string name, int cacheLifeTime) where TValue : class;
    }
}
