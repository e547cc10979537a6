/*
 * Provides two-value containers and collections built on them. Pair<TFirst, TSecond> stores two
 * fields under several alias names, compares by value with null-aware equality and converts to and
 * from KeyValuePair. Pair<T> holds two values of one type, enumerates them and converts from a
 * single value, an array or a list. PairList, PairHashSet and StringPairList add convenience Add
 * and lookup methods, and StringPairList can apply a fixed StringComparison when matching and
 * removing duplicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Valnonex.CustomizingInstaller.Utility
{
    /// <summary>
    /// Non-generic base that holds static helpers for comparing string pairs.
    /// </summary>
    public abstract class Pair
    {
        public static bool StringEquals(Pair<string, string> a, Pair<string, string> b, StringComparison comp)
        {
            // Two nulls are equal and a single null is not; otherwise both halves must match under
            // comp.
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            return string.Equals(a.First, b.First, comp) && string.Equals(a.Second, b.Second, comp);
        }

        /// <summary>
        /// Same as above, but each half gets its own comparison, for example ordinal for First and
        /// case-insensitive for Second.
        /// </summary>
        public static bool StringEquals(Pair<string, string> a, Pair<string, string> b, StringComparison comp1, StringComparison comp2)
        {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            return string.Equals(a.First, b.First, comp1) && string.Equals(a.Second, b.Second, comp2);
        }
    }

    [Serializable]
    public class Pair<TFirst, TSecond> : Pair
    {
        private TFirst _first;
        public TFirst First
        {
            get { return _first; }
            set { _first = value; }
        }

        private TSecond _second;
        public TSecond Second
        {
            get { return _second; }
            set { _second = value; }
        }

        /// <summary>
        /// Key, Local and This read and write the same field as First; Value, Foreign, That and
        /// Other share Second's field.
        /// </summary>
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
        public TFirst Local
        {
            get { return _first; }
            set { _first = value; }
        }
        public TSecond Foreign
        {
            get { return _second; }
            set { _second = value; }
        }
        public TFirst This
        {
            get { return _first; }
            set { _first = value; }
        }
        public TSecond That
        {
            get { return _second; }
            set { _second = value; }
        }
        public TSecond Other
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
        /// An argument that is not a pair of the same type becomes null through the as cast and
        /// compares unequal; each half matches when both sides are null or when this side's Equals
        /// accepts the other side.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Pair<TFirst, TSecond>;
            if (Equals(other, null)) return false;

            return 
                (Equals(First, null) && Equals(other.First, null) || !Equals(First, null) && First.Equals(other.First)) &&
                (Equals(Second, null) && Equals(other.Second, null) || !Equals(Second, null) && Second.Equals(other.Second));
        }

        public override int GetHashCode()
        {
            // A null half contributes 1; XOR gives (a, b) and (b, a) the same hash, and Equals
            // still tells them apart.
            return (!Equals(First, null) ? First.GetHashCode() : 1) ^ (!Equals(Second, null) ? Second.GetHashCode() : 1);
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", First, Second);
        }

        public virtual string ToString(string separator, string format = null, IFormatProvider provider = null)
        {
            // Example: separator "-" and format "F1" on (1.5, 2) build "{1:F1}{0}{2:F1}", which
            // gives "1.5-2.0"; the invariant culture is used when provider is null.
            string fmtstr = (string.IsNullOrWhiteSpace(format) ? "{1}" : "{1:" + format + "}") + "{0}" + (string.IsNullOrWhiteSpace(format) ? "{2}" : "{2:" + format + "}");
            return string.Format(provider ?? CultureInfo.InvariantCulture, fmtstr, separator, First, Second);
        }

        public string ToString(string separator, string firstFormat = null, string secondFormat = null, IFormatProvider provider = null)
        {
            // Same layout, but with a separate format for each half, and either format may be left
            // out.
            string fmtstr = (string.IsNullOrWhiteSpace(firstFormat) ? "{1}" : "{1:" + firstFormat + "}") + "{0}" + (string.IsNullOrWhiteSpace(secondFormat) ? "{2}" : "{2:" + secondFormat + "}");
            return string.Format(provider ?? CultureInfo.InvariantCulture, fmtstr, separator, First, Second);
        }

        /// <summary>
        /// The null checks go through object.Equals, so they do not call this operator again.
        /// </summary>
        public static bool operator ==(Pair<TFirst, TSecond> p, Pair<TFirst, TSecond> q)
        {
            if (Equals(p, null) && Equals(q, null)) return true;
            if (Equals(p, null) || Equals(q, null)) return false;
            return p.Equals(q);
        }

        public static bool operator !=(Pair<TFirst, TSecond> p, Pair<TFirst, TSecond> q)
        {
            if (Equals(p, null) && Equals(q, null)) return false;
            if (Equals(p, null) || Equals(q, null)) return true;
            return !p.Equals(q);
        }

        public static implicit operator Pair<TFirst, TSecond>(KeyValuePair<TFirst, TSecond> kvp)
        {
            return new Pair<TFirst, TSecond>(kvp.Key, kvp.Value);
        }

        public static implicit operator KeyValuePair<TFirst, TSecond>(Pair<TFirst, TSecond> pair)
        {
            return new KeyValuePair<TFirst, TSecond>(pair.First, pair.Second);
        }
    }

    [Serializable]
    public class Pair<T> : Pair<T, T>, IEnumerable<T>
    {
        public Pair(T first, T second) : base(first, second) { }

        public virtual T[] ToArray()
        {
            return new T[] { First, Second };
        }

        public virtual List<T> ToList()
        {
            return new List<T> { First, Second };
        }

        /// <summary>
        /// Yields First and then Second, taken from a new list copy.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A single value fills both halves, so 5 converts to (5, 5).
        /// </summary>
        public static implicit operator Pair<T>(T value)
        {
            return new Pair<T>(value, value);
        }

        /// <summary>
        /// Only the first two items are used; an array of three keeps items 0 and 1 and drops the
        /// rest.
        /// </summary>
        public static implicit operator Pair<T>(T[] values)
        {
            if (values == null || values.Length < 2)
                throw new InvalidDataException("Pair<T> cannot be assigned from an array with fewer than two items.");
            return new Pair<T>(values[0], values[1]);
        }

        public static implicit operator Pair<T>(List<T> values)
        {
            if (values == null || values.Count < 2)
                throw new InvalidDataException("Pair<T> cannot be assigned from a list with fewer than two items.");
            return new Pair<T>(values[0], values[1]);
        }

        /// <summary>
        /// Compares the two halves of this pair with each other, not this pair with another pair.
        /// </summary>
        public bool Equal()
        {
            return EqualityComparer<T>.Default.Equals(First, Second);
        }
        public bool Equal(IEqualityComparer<T> comparer)
        {
            return comparer.Equals(First, Second);
        }
    }

    [Serializable]
    public class PairList<TFirst, TSecond> : List<Pair<TFirst, TSecond>>
    {
        /// <summary>
        /// Returns the created pair so the caller can keep a reference to it.
        /// </summary>
        public virtual Pair<TFirst, TSecond> Add(TFirst first, TSecond second)
        {
            Pair<TFirst, TSecond> item;
            Add(item = new Pair<TFirst, TSecond>(first, second));
            return item;
        }

        public PairList() { }

        public PairList(IEnumerable<Pair<TFirst, TSecond>> data)
        {
            this.AddRange(data);
        }

        /// <summary>
        /// Keys and Values build new lists, in list order, each time they are read.
        /// </summary>
        public List<TFirst> Keys => this.Select(a => a.First).ToList();

        public List<TSecond> Values => this.Select(a => a.Second).ToList();
    }

    [Serializable]
    public class PairList<T> : PairList<T, T>
    {
        public PairList() : base() { }
    }

    public class PairHashSet<TFirst, TSecond> : HashSet<Pair<TFirst, TSecond>>
    {
        /// <summary>
        /// Unlike the list version, a pair equal to one already in the set is not added, but a new
        /// pair object is still returned.
        /// </summary>
        public virtual Pair<TFirst, TSecond> Add(TFirst first, TSecond second)
        {
            Pair<TFirst, TSecond> item;
            Add(item = new Pair<TFirst, TSecond>(first, second));
            return item;
        }

        public PairHashSet() { }

        public PairHashSet(IEnumerable<Pair<TFirst, TSecond>> data)
        {
            foreach (var item in data) Add(item);
        }

        public List<TFirst> Keys => this.Select(a => a.First).ToList();

        public List<TSecond> Values => this.Select(a => a.Second).ToList();

        public bool Contains(TFirst first, TSecond second)
        {
            // Scans every pair in the set and compares each with the == operator, which uses value
            // equality.
            return this.Any(a => a == new Pair<TFirst, TSecond>(first, second));
        }
    }

    [Serializable]
    public class StringPairList : PairList<string>
    {
        /// <summary>
        /// When set, this comparison governs Contains and the duplicate check in Add; when null,
        /// Contains uses ordinal equality and Add accepts duplicates.
        /// </summary>
        private StringComparison? _stringComparison;

        public StringPairList() { }

        public StringPairList(StringComparison stringComparison)
        {
            _stringComparison = stringComparison;
        }

        public bool Contains(string first, string second)
        {
            if (_stringComparison.HasValue)
                return this.Any(a => string.Equals(a.First, first, _stringComparison.Value) && string.Equals(a.Second, second, _stringComparison.Value));

            return this.Any(a => string.Equals(a.First, first) && string.Equals(a.Second, second));
        }

        public bool Contains(string first, string second, StringComparison stringComparison)
        {
            return this.Any(a => string.Equals(a.First, first, stringComparison) && string.Equals(a.Second, second, stringComparison));
        }

        /// <summary>
        /// Returns a new list that holds only the pairs actually added.
        /// </summary>
        public StringPairList Add(params string[] values)
        {
            StringPairList p = new StringPairList();
            // An odd trailing value is dropped: five values give count 4 and two pairs, and fewer
            // than two values add nothing.
            int count = values.Length/2*2;

            if (count > 1)
            {
                for (int i = 0; i < count; i += 2)
                {
                    var np = new Pair<string>(values[i], values[i + 1]);
                    // Without a stored comparison no lookup takes place, so each pair is added
                    // even when an equal one already exists.
                    Pair<string, string> existing = _stringComparison.HasValue
                        ? this.FirstOrDefault(a =>
                            string.Equals(a.First, np.First, _stringComparison.Value) && string.Equals(a.Second, np.Second, _stringComparison.Value))
                        : null;
                    if (existing == null)
                    {
                        base.Add(np);
                        p.Add(np);
                    }
                }
            }

            return p;
        }
    }
}
