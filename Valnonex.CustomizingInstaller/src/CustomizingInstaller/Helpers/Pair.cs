/*
 * Provides a mutable generic pair whose First and Second are also exposed as Key and Value over
 * the same fields. The non-generic base class holds static helpers that compare two string pairs
 * using chosen StringComparison rules. Equality is null-aware per component, both operators
 * delegate to Equals, and the hash combines the components with XOR. Implicit conversions to and
 * from KeyValuePair and several formatting overloads complete the type.
 */
using System;
using System.Globalization;
using System.Linq;

namespace CustomizingInstaller.Helpers
{
    public abstract class Pair
    {
        /// <summary>
        /// Two null pairs are equal and one null pair is unequal to anything. With
        /// OrdinalIgnoreCase, ("A","b") equals ("a","B").
        /// </summary>
        public static bool StringEquals(Pair<string, string> a, Pair<string, string> b, StringComparison comp)
        {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            return String.Equals(a.First, b.First, comp) && String.Equals(a.Second, b.Second, comp);
        }

        /// <summary>
        /// Each component uses its own rule, e.g. ordinal for First and case-insensitive for
        /// Second.
        /// </summary>
        public static bool StringEquals(Pair<string, string> a, Pair<string, string> b, StringComparison comp1, StringComparison comp2)
        {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            return String.Equals(a.First, b.First, comp1) && String.Equals(a.Second, b.Second, comp2);
        }
    }

    [Serializable]
    public class Pair<TFirst, TSecond> : Pair
    {
        /// <summary>
        /// Both name sets share these fields, so setting Key also changes First.
        /// </summary>
        private TFirst _first;
        private TSecond _second;

        public TFirst First
        {
            get { return _first; }
            set { _first = value; }
        }

        public TSecond Second
        {
            get { return _second; }
            set { _second = value; }
        }

        public TFirst Key
        {
            get { return _first; }
            set { _first = value; }
        }

        public TSecond Value
        {
            get { return _second; }
            set { _second = value; }
        }

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        /// <summary>
        /// Returns false for null, non-pairs and pairs with other type arguments. A null component
        /// matches only null; otherwise the component's own Equals decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            Pair<TFirst, TSecond> p = obj as Pair<TFirst, TSecond>;
            if (Object.Equals(p, null)) return false;
            return ((Object.Equals(First, null) && Object.Equals(p.First, null)) || (!Object.Equals(First, null) && First.Equals(p.First)))
                && ((Object.Equals(Second, null) && Object.Equals(p.Second, null)) || (!Object.Equals(Second, null) && Second.Equals(p.Second)));
        }

        public override int GetHashCode()
        {
            // A null component contributes 1. Because XOR is symmetric, (3,5) and (5,3) both hash
            // to 6.
            return (!Object.Equals(First, null) ? First.GetHashCode() : 1) ^ (!Object.Equals(Second, null) ? Second.GetHashCode() : 1);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", First, Second);
        }

        /// <summary>
        /// A single format applies to both components. With separator "-" and format "N2", the
        /// pattern is "{1:N2}{0}{2:N2}" and (1.5, 2) gives "1.50-2.00" under the invariant culture.
        /// </summary>
        public string ToString(string separator, string format = null, IFormatProvider provider = null)
        {
            var s = (String.IsNullOrWhiteSpace(format) ? "{1}" : "{1:" + format + "}") +
                    "{0}" +
                    (String.IsNullOrWhiteSpace(format) ? "{2}" : "{2:" + format + "}");

            // The invariant culture is used whenever no provider is passed.
            return String.Format(provider ?? CultureInfo.InvariantCulture, s, separator, First, Second);
        }

        /// <summary>
        /// firstFormat and secondFormat apply separately; a blank one leaves its component
        /// unformatted.
        /// </summary>
        public string ToString(string separator, string firstFormat = null, string secondFormat = null, IFormatProvider provider = null)
        {
            var s = (String.IsNullOrWhiteSpace(firstFormat) ? "{1}" : "{1:" + firstFormat + "}") +
                    "{0}" +
                    (String.IsNullOrWhiteSpace(secondFormat) ? "{2}" : "{2:" + secondFormat + "}");

            return String.Format(provider ?? CultureInfo.InvariantCulture, s, separator, First, Second);
        }

        /// <summary>
        /// Both null compare equal; otherwise the comparison defers to Equals.
        /// </summary>
        public static bool operator ==(Pair<TFirst, TSecond> p, Pair<TFirst, TSecond> q)
        {
            if (Object.Equals(p, null) && Object.Equals(q, null)) return true;
            if (Object.Equals(p, null) || Object.Equals(q, null)) return false;

            return p.Equals(q);
        }

        public static bool operator !=(Pair<TFirst, TSecond> p, Pair<TFirst, TSecond> q)
        {
            if (Object.Equals(p, null) && Object.Equals(q, null)) return false;
            if (Object.Equals(p, null) || Object.Equals(q, null)) return true;

            return !p.Equals(q);
        }

        /// <summary>
        /// Copies the KeyValuePair's Key and Value into a new pair.
        /// </summary>
        public static implicit operator Pair<TFirst, TSecond>(System.Collections.Generic.KeyValuePair<TFirst, TSecond> kvp)
        {
            return new Pair<TFirst, TSecond>(kvp.Key, kvp.Value);
        }

        /// <summary>
        /// The pair must not be null, since its First and Second are read.
        /// </summary>
        public static implicit operator System.Collections.Generic.KeyValuePair<TFirst, TSecond>(Pair<TFirst, TSecond> pair)
        {
            return new System.Collections.Generic.KeyValuePair<TFirst, TSecond>(pair.First, pair.Second);
        }
    }
}
