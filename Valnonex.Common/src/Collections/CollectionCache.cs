/*
 * Wraps a MemoryCache keyed by each key's ToString text, so keys with equal text share one entry.
 * Every entry expires at an absolute time of now plus a lifetime in seconds, 600 unless changed.
 * AddEntry stores values directly, while AddOrGetExisting stores a Lazy, so every read path
 * unwraps a Lazy before returning. RemovedCallback is attached only to entries added through
 * AddOrGetExisting while the callback is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Threading;

namespace Valnonex.Common.Collections
{

    public class CollectionCache<TKey, TValue> : ICollectionCache<TKey, TValue> where TValue : class
    {
        private MemoryCache Cache { get; }
        private long _cacheLifeTime = 600;
        
        public CollectionCache(string name)
        {
            Cache = new MemoryCache(name, null);
        }

        public Action<string, TValue> RemovedCallback { get; set; }
        
        public CollectionCache(string name, long cacheLifeTime)
        {
            _cacheLifeTime = cacheLifeTime;
            Cache = new MemoryCache(name, null);
        }

        public long CacheLifeTime
        {
            get
            {
                // Interlocked keeps the 64-bit reads and writes atomic even in a 32-bit process.
                return Interlocked.Read(ref _cacheLifeTime);
            }
            set
            {
                Interlocked.Exchange(ref _cacheLifeTime, value);
            }
        }

        public bool TryGetEntry(TKey key, out TValue result)
        {
            var item = Cache.Get(key.ToString());
            // A stored Lazy is evaluated here, which may run its factory; a missing entry gives
            // null and a false result.
            result = (item is Lazy<TValue> lazyValue ? lazyValue.Value : item as TValue);
            return result != null;
        }

        public void AddEntry(TKey key, TValue entry)
        {
            Cache.Set(key.ToString(), entry, GetAbsoluteExpiration());
        }

        public void Clear()
        {
            // Removes entries one at a time, so entries that carry a removal callback report it.
            Cache.ToList().ForEach(a => Cache.Remove(a.Key)); 
        }

        public TValue AddOrGetExisting(TKey key, Func<TValue> valueFactory, long? duration = null)
        {
            var newValue = new Lazy<TValue>(valueFactory);
            var policy = new CacheItemPolicy { AbsoluteExpiration = GetAbsoluteExpiration(duration) };
            // The callback is captured per entry, so setting RemovedCallback later does not affect
            // entries already added.
            if (RemovedCallback != null)
            {
                policy.RemovedCallback = OnEntryRemoved; 
            }
            // MemoryCache returns null when the new Lazy was stored and the existing value
            // otherwise. A null key skips the cache entirely, so the factory runs with nothing
            // cached.
            var value = key!=null ? Cache.AddOrGetExisting(key.ToString(), newValue, policy) : null;
            try
            {
                // Concurrent callers that find the same stored Lazy share its single evaluation; a
                // directly stored value is returned as is.
                return value is Lazy<TValue> lazyValue ? lazyValue.Value : (value is TValue existing ? existing : newValue?.Value);
            }
            catch
            {
                // A Lazy keeps the exception its factory threw, so the failed entry is dropped to
                // let the next call run the factory again.
                if (key != null) Cache.Remove(key.ToString());
                throw;
            }
        }

        public void RemoveEntry(TKey key)
        {
            Cache.Remove(key.ToString());
        }

        public IEnumerable<string> Where(Func<string, bool> predicate)
        {
            return Cache.Where(x => predicate(x.Key)).Select(x => x.Key);
        }

        public IEnumerable<string> Keys
        {
            get { return Cache.Select(item => item.Key); }
        }

        public IEnumerable<TValue> Values
        {
            // Reading Values evaluates any stored Lazy, which can run pending factories.
            get { return Cache.Select(item => item.Value is Lazy<TValue> ? ((Lazy<TValue>)item.Value).Value : (TValue)item.Value); }
        }

        public long GetCount => Cache.GetCount();

        private DateTimeOffset GetAbsoluteExpiration(long? duration = null)
        {
            // An explicit duration overrides CacheLifeTime; with no duration and a lifetime of
            // 600, the entry expires ten minutes after now in UTC.
            return new DateTimeOffset(DateTime.UtcNow.AddSeconds(duration ?? CacheLifeTime));
        }

        private void OnEntryRemoved(CacheEntryRemovedArguments arguments)
        {
            // Unwraps a stored Lazy so the callback always receives the TValue rather than its
            // wrapper.
            var val = arguments.CacheItem.Value as TValue ?? ((Lazy<TValue>)arguments.CacheItem.Value).Value;
            RemovedCallback(arguments.CacheItem.Key, val);
        }
    }

}
