/*
 * Compares two objects of the same runtime type property by property and records, for each
 * top-level public property name, whether the two values match. Get builds an instance with an
 * optional ignore list. Analize must run before the result views, because it refills
 * AllItemsResult, and SuccessedItemsResult, FailedItemsResult and AreObjectsSame all filter that
 * dictionary on each read. The static Compare does the recursive work: GeneralCheck settles nulls
 * and type mismatches, value types and strings use Equals, enumerables go to CompareArrays as
 * order-insensitive multisets, and other reference types recurse through their public properties
 * in CompareRefTypes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Valnonex.UEMConsole.Common.Add
{
    public class DeepComparer
    {
        /// <summary>
        /// Outcome for one top-level property: whether the two values matched, plus the raw values
        /// read from each object, so callers can show what differed.
        /// </summary>
        public class DeepComparerItemResult
        {
            public bool IsSame { get; set; }
            public object Object1 { get; set; }
            public object Object2 { get; set; }
        }

        /// <summary>
        /// Private so that instances come only from Get, which sets both the ignore list and the
        /// result dictionary.
        /// </summary>
        private DeepComparer() { }

        /// <summary>
        /// A null ignoredProperties becomes an empty list, so the Contains filters in the result
        /// views can run without a null check.
        /// </summary>
        public static DeepComparer Get(IEnumerable<string> ignoredProperties = null)
        {
            var deepComparer = new DeepComparer()
            {
                IgnoredProperties = ignoredProperties ?? new List<string>(),
                AllItemsResult = new Dictionary<string, DeepComparerItemResult>()
            };

            return deepComparer;
        }

        /// <summary>
        /// Keyed by property name and replaced as a whole on each Analize. It still holds ignored
        /// properties; only the filtered views below leave them out.
        /// </summary>
        public Dictionary<string, DeepComparerItemResult> AllItemsResult { get; set; }

        /// <summary>
        /// Matched against property names with exact, case-sensitive string equality.
        /// </summary>
        public IEnumerable<string> IgnoredProperties { get; private set; }

        /// <summary>
        /// Rebuilt from AllItemsResult on every read, so it reflects the latest Analize. A
        /// dictionary returned earlier does not follow later runs.
        /// </summary>
        public Dictionary<string, DeepComparerItemResult> SuccessedItemsResult
        {
            get
            {
                return AllItemsResult.Where(x => x.Value.IsSame)
                    .Where(x => !IgnoredProperties.Contains(x.Key))
                    .ToDictionary(x => x.Key, x => x.Value);
            }
        }

        public Dictionary<string, DeepComparerItemResult> FailedItemsResult
        {
            get
            {
                return AllItemsResult.Where(x => !x.Value.IsSame)
                    .Where(x => !IgnoredProperties.Contains(x.Key))
                    .ToDictionary(x => x.Key, x => x.Value);
            }
        }

        /// <summary>
        /// Also true before any Analize, or when every differing property is listed in
        /// IgnoredProperties, since both cases leave FailedItemsResult empty.
        /// </summary>
        public bool AreObjectsSame
        {
            get
            {
                return FailedItemsResult.Count == 0;
            }
        }

        public void Analize( object obj1, object obj2)
        {
            // The reset happens before the argument checks, so a call that throws leaves an empty
            // result rather than the previous run's entries.
            this.AllItemsResult = new Dictionary<string, DeepComparerItemResult>();

            if (obj1 == null)
            {
                throw new Exception("obj1 is null");
            }

            if (obj2 == null)
            {
                throw new Exception("obj2 is null");
            }

            // Requires exact runtime type equality: a derived instance compared with an instance
            // of its base type throws, even if all shared properties match.
            if (obj1.GetType() != obj2.GetType())
            {
                throw new Exception("obj1 has different type than obj2");
            }

            // Only this level's public properties are recorded. A nested object yields a single
            // IsSame for its top-level property, computed recursively by Compare.
            var properties = obj1.GetType().GetProperties();

            foreach (PropertyInfo pi in properties)
            {
                object selfValue = pi.GetValue(obj1);
                object toValue = pi.GetValue(obj2);

                this.AllItemsResult[pi.Name] = new DeepComparerItemResult()
                {
                    IsSame = Compare(selfValue, toValue),
                    Object1 = selfValue,
                    Object2 = toValue
                };
            }
        }

        /// <summary>
        /// The order of the checks matters. Strings implement IEnumerable, so the
        /// value-type-or-string test must come first, or strings would be compared character by
        /// character as collections.
        /// </summary>
        public static bool Compare(object obj1, object obj2)
        {
            // GeneralCheck returns false, true or null. Null means both values are non-null and
            // share a runtime type, so the checks below can dereference obj1 and rely on obj2
            // having the same type.
            var generalCheck = GeneralCheck(obj1, obj2);
            if (generalCheck != null)
                return generalCheck ?? false;

            // Boxed value types and strings use Equals, which compares content for built-in types
            // and strings. For example, two separately boxed 3s are equal.
            if (obj1.GetType().IsValueType || obj1.GetType() == typeof(string))
            {
                return obj1.Equals(obj2);
            }

            if (typeof(IEnumerable).IsAssignableFrom(obj1.GetType()))
            {
                return CompareArrays(
                    obj1 as IEnumerable, 
                    obj2 as IEnumerable);
            }

            // Anything else is treated as a bag of properties and compared member by member.
            return CompareRefTypes(obj1, obj2);
        }

        /// <summary>
        /// Walks the whole sequence to count it. The input must therefore be re-enumerable, because
        /// CompareArrays walks each sequence again after counting.
        /// </summary>
        private static int GetLength(IEnumerable array)
        {
            var count = 0;
            foreach (var item in array) { count++; }
            return count;
        }

        private static bool CompareArrays(IEnumerable array1, IEnumerable array2)
        {
            var generalCheck = GeneralCheck(array1, array1);
            if (generalCheck != null)
                return generalCheck ?? false;

            // Different counts fail at once. Equal counts, together with matching occurrence
            // counts for every element of array1, make the two sequences equal as multisets.
            if (GetLength(array1) != GetLength(array2))
                return false;

            // Order-insensitive multiset check: for each element, count its matches in array2 and
            // subtract its matches in array1. With [1,1,2] against [1,2,2], the element 1 has one
            // match in array2 minus two in array1, so counter is -1 and the result is false. With
            // [1,2] against [2,1], every element nets zero and the result is true.
            foreach (var a1 in array1)
            {
                var counter = 0;
                foreach (var a2 in array2)
                {
                    // Null elements take the Compare branch, where GeneralCheck lets null match
                    // only null.
                    if (a1 != null && (a1.GetType().IsValueType || a1.GetType() == typeof(string)))
                    { 
                        if (a1.Equals(a2)) counter++;                        
                    }
                    else
                    {
                        if (Compare(a1, a2)) counter++;
                    }
                }

                // a1 must stand in array2 as often as in array1
                foreach (var a2 in array1)
                {
                    if (Compare(a1, a2)) counter--;
                }

                if (counter != 0)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool CompareValueTypes(object obj1, object obj2)
        {
            var generalCheck = GeneralCheck(obj1, obj2);
            if (generalCheck != null)
                return generalCheck ?? false;

            if (!obj1.GetType().IsValueType) return false;
            if (!obj2.GetType().IsValueType) return false;

            return obj1.Equals(obj2);
        }

        private static bool CompareRefTypes(object obj1, object obj2)
        {
            var generalCheck = GeneralCheck(obj1, obj2);
            if (generalCheck != null)
                return generalCheck ?? false;

            if (obj1.GetType().IsValueType) return false;
            if (obj2.GetType().IsValueType) return false;

            // GeneralCheck has already ensured obj2 has the same runtime type, so each
            // PropertyInfo from obj1's type can also read obj2. The first mismatching property
            // ends the walk with false.
            foreach (var pi in obj1.GetType().GetProperties())
            {
                object selfValue = pi.GetValue(obj1);
                object toValue = pi.GetValue(obj2);

                if (!Compare(selfValue, toValue))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Three-way result. It returns false when exactly one value is null or the runtime types
        /// differ (a boxed int 5 against a boxed long 5L fails here). It returns true when both are
        /// null. It returns null when neither case applies and the caller must compare further.
        /// </summary>
        private static bool? GeneralCheck(object obj1, object obj2)
        {
            if (obj1 == null && obj2 != null)
            {
                return false;
            }
            if (obj1 != null && obj2 == null)
            {
                return false;
            }
            if (obj1 == null && obj2 == null)
            {
                return true;
            }

            if (obj1.GetType() != obj2.GetType())
            {
                return false;
            }

            return default(bool?);
        }

    }
}
