/*
 * Contract for a keyed cache whose entries expire; Keys and Where expose keys as strings rather
 * than TKey. RemovedCallback receives the string key and the value of an entry when it leaves the
 * cache.
 */
using System;
using System.Collections.Generic;

namespace Valnonex.Common.Collections
{
    public interface ICollectionCache<TKey, TValue> where TValue : class
    {
        bool TryGetEntry(TKey key, out TValue result);
        void AddEntry(TKey key, TValue entry);
        TValue AddOrGetExisting(TKey key, Func<TValue> valueFactory, long? lifeTime = null);
        IEnumerable<string> Where(Func<string, bool> predicate);
        void RemoveEntry(TKey key);
        void Clear();
        IEnumerable<string> Keys { get; }
        IEnumerable<TValue> Values { get; }
        Action<string, TValue> RemovedCallback { get; set; }
        long GetCount { get; }
    }
}
