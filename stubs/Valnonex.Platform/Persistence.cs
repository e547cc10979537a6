// Stand-in for the platform's persistence contracts (Valnonex.Persistence.Contracts), which cannot
// be had here: query options, and records made of fragments whose values live in memory.
using System;
using System.Collections.Generic;

namespace Valnonex.Persistence.Contracts
{
    /// <summary>
    /// Keeps record and fragment values in case-insensitive per-object dictionaries, where a
    /// missing or null value reads as default(T), and GetFragment creates one fragment per type and
    /// caches it.
    /// </summary>
    public enum OrderType
    {
        Ascending,
        Descending
    }

    public class Order
    {
        public string Column { get; set; }
        public OrderType Type { get; set; }
    }

    public class QueryOptions
    {
        public int Skip { get; set; }
        public int Top { get; set; }
        public string WhereExpression { get; set; }
        public bool GetAllCultures { get; set; }
        public bool UseArchive { get; set; }
        public bool Unsecure { get; set; }
        public Order[] OrderBy { get; set; }
    }

    public class DataAdapter
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<Type, DbFragment> _fragments = new Dictionary<Type, DbFragment>();

        public T GetValue<T>(string name) => _values.TryGetValue(name, out var value) && value != null ? (T)value : default(T);

        public void SetValue(string name, object value) => _values[name] = value;

        public T GetFragment<T>() where T : DbFragment, new()
        {
            if (!_fragments.TryGetValue(typeof(T), out var fragment)) _fragments[typeof(T)] = fragment = new T();
            return (T)fragment;
        }
    }

    public abstract class DbFragment
    {
        protected DbFragment(string tableName) { TableName = tableName; }

        public string TableName { get; }

        protected DataAdapter Adapter { get; } = new DataAdapter();
    }

    public abstract class DbRecord
    {
        protected DataAdapter Adapter { get; } = new DataAdapter();
    }
}
