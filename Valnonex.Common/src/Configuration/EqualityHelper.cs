/*
 * Compares two dictionaries entry by entry, and computes a hash of one dictionary's contents that
 * does not depend on the order its entries are enumerated in. The comparison looks up each key of
 * the first dictionary in the second, so key matching follows the second dictionary's comparer,
 * while values are matched with Equals. The hash sorts per-entry hashes before folding them
 * together, which is what makes it order-independent.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valnonex.Common.Configuration
{
    /// <summary>
    /// Provides helper methods for comparing complex objects, including dictionaries and their contents, to determine
    /// equality.
    /// </summary>
    public static class EqualityHelper
    {
        /// <summary>
        /// Determines whether two dictionaries have the same key-value pairs, regardless of order.
        /// </summary>
        /// <remarks>Dictionaries are considered equal if they have the same number of key-value pairs,
        /// and for each key, the values are equal according to the value type's equality implementation. The comparison
        /// is order-insensitive. If one dictionary is null and the other is not, they are not considered equal.</remarks>
        /// <typeparam name="TKey">The type of keys in the dictionaries.</typeparam>
        /// <typeparam name="TValue">The type of values in the dictionaries.</typeparam>
        /// <param name="dictionary1">The first dictionary to compare. Can be null.</param>
        /// <param name="dictionary2">The second dictionary to compare. Can be null.</param>
        /// <returns>true if both dictionaries have the same key-value pairs; otherwise, false.</returns>
        public static bool CompareDictionary<TKey, TValue>(IDictionary<TKey, TValue> dictionary1, Dictionary<TKey, TValue> dictionary2)
        {
            // Two null dictionaries are equal; a null first and a non-null second are not.
            if (dictionary1 == null)
                return dictionary2 == null;

            if (dictionary2 == null)
                return false;

            // Counts are checked first, so {a:1} against {a:1, b:2} fails without any lookups;
            // with equal counts, finding every key of the first in the second means the key sets
            // match.
            if (dictionary1.Count != dictionary2.Count)
                return false;
            foreach (var kvp in dictionary1)
            {
                if (!dictionary2.TryGetValue(kvp.Key, out var value2))
                    return false;
                // Two null values count as equal here, which also keeps Equals from being called
                // on null.
                if (kvp.Value == null && value2 == null)
                    continue;
                // Exactly one null value means the entries differ.
                if (kvp.Value == null || value2 == null || !kvp.Value.Equals(value2))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Computes a combined hash code for the specified dictionary based on its keys and values.
        /// </summary>
        /// <remarks>The computed hash code is order-independent: dictionaries with the same key-value pairs but
        /// different insertion order will produce the same hash code. This method uses the hash codes of both keys and
        /// values, combining them in a deterministic manner.</remarks>
        /// <typeparam name="TKey">The type of keys contained in the dictionary.</typeparam>
        /// <typeparam name="TValue">The type of values contained in the dictionary.</typeparam>
        /// <param name="dictionary">The dictionary whose keys and values are used to generate the hash code. Can be null or empty.</param>
        /// <returns>An integer hash code representing the contents of the dictionary. Returns 0 if the dictionary is null, or a
        /// fixed value if the dictionary is empty.</returns>
        public static int HashCodeDictionary<TKey, TValue>(IDictionary<TKey, TValue>? dictionary)
        {
            if (dictionary == null)
                return 0;

            // An empty dictionary gets a fixed non-zero-path value, separate from the 0 returned
            // for null.
            if (dictionary.Count == 0)
                return (string.Empty.GetHashCode() * 593);
            
            var combinedHash = 0;
            // Multiplication binds tighter than XOR, so each entry hashes as (key hash * 593) ^
            // value hash, and a null value contributes 0.
            var hashes = dictionary
                        .Select(p => p.Key!.GetHashCode() * 593 ^ (p.Value?.GetHashCode() ?? 0))
                        .OrderBy(v => v);
            foreach (var hash in hashes)
            {
                // Overflow wraps in the default unchecked context. For sorted hashes 3 and 5: 0 *
                // 593 ^ 3 = 3, then 3 * 593 = 1779, and 1779 ^ 5 = 1782.
                combinedHash = combinedHash * 593 ^ hash;
            }

            return combinedHash;
        }
    }
}
