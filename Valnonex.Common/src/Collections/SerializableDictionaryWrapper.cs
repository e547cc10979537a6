/*
 * Holds a dictionary's entries as a list of public Key/Value pair objects, a shape XmlSerializer
 * can write and read, since it does not handle IDictionary types; the root element is named
 * dictionary. A wrapper is built from a dictionary, serialized, and turned back into a Dictionary
 * with ToDictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Valnonex.Common.Collections
{
    [Serializable]
    [XmlRoot("dictionary")]
    public class SerializableDictionaryWrapper<TKey, TValue> : List<SerializableDictionaryWrapper<TKey, TValue>.SerializableDictionaryPair>
    {
        public SerializableDictionaryWrapper()
        {
        }

        public SerializableDictionaryWrapper(IDictionary<TKey, TValue> dict)
        {
            AddRange(dict.Select(a => new SerializableDictionaryPair(a)));
        }

        public Dictionary<TKey, TValue> ToDictionary()
        {
            // Duplicate keys in the list, such as from edited XML, make this throw.
            return this.ToDictionary(item => item.Key, item => item.Value);
        }

        [Serializable]
        public sealed class SerializableDictionaryPair
        {
            /// <summary>
            /// XmlSerializer needs a public parameterless constructor to create each pair.
            /// </summary>
            public SerializableDictionaryPair()
            {
            }

            public SerializableDictionaryPair(KeyValuePair<TKey, TValue> keyValuePair)
            {
                Key = keyValuePair.Key;
                Value = keyValuePair.Value;
            }

            public SerializableDictionaryPair(TKey key, TValue value)
            {
                Key = key;
                Value = value;
            }
          
            public TKey Key { get; set; }
            public TValue Value { get; set; }

            public override string ToString()
            {
                return $"{Key}: {Value}";
            }
        }
    }
}
