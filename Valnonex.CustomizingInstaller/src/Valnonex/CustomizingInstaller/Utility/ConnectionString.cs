/*
 * Parses a semicolon-separated connection string into an ordered list of key/value elements and
 * writes that list back out as a string. Each key is classified against a fixed table of known
 * keys, matching any of several aliases and ignoring case. The table is built once for the type,
 * and each instance holds only its element list. Parse replaces that list wholesale, while
 * SetElementValue edits it in place or appends to it. The typed properties wrap GetElementValue
 * and SetElementValue for one Kind each, and the implicit conversions let a plain string and an
 * instance stand in for each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valnonex.CustomizingInstaller.Utility
{
    public class ConnectionString
    {
        #region Known Keys

        /// <summary>
        /// One value per connection-string setting the class recognises; Custom marks any key that
        /// matches no other entry in the known-key table.
        /// </summary>
        public enum Kind
        {
            AsynchronousProcessing,
            AttachDbFilename,
            ConnectionTimeout,
            ConnectionLifetime,
            Custom,
            Database,
            Driver,
            Encrypt,
            FailoverPartner,
            IntegratedSecurity,
            Language,
            MarsConnection,
            MultipleActiveResultSets,
            NetworkLibrary,
            OledbKey1,
            OledbKey2,
            OleDbServices,
            Password,
            PersistSecurityInfo,
            Provider,
            Server,
            SourceDb,
            SourceType,
            TrustServerCertificate,
            TypeSystemVersion,
            UserId,
            UserInstance,
            WorkstationId,
            ApplicationName
        }

        /// <summary>
        /// Lookup table filled by the static constructor; index 0 must stay the Custom entry
        /// because Parse falls back to _knownKeys[0] for unrecognised keys.
        /// </summary>
        private static List<KnownKey> _knownKeys;

        /// <summary>
        /// Builds a fresh list on each read and leaves out the Custom fallback entry; adding or
        /// removing items in the returned list does not change the shared table.
        /// </summary>
        public static List<KnownKey> KnownKeys =>
            (from a in _knownKeys
                where a.Kind != Kind.Custom
                select a).ToList();

        /// <summary>
        /// Runs once before the type is first used. List order decides matching, since Parse takes
        /// the first entry whose aliases contain the key.
        /// </summary>
        static ConnectionString()
        {
            // Every Kind has exactly one entry here, so the lookup by Kind in SetElementValue
            // always finds one. Entries built with keepIfEmpty true (Custom, Server, Database,
            // Integrated Security) are written by Value even when blank. The first alias of each
            // entry is the key used when SetElementValue has to add it.
            _knownKeys = new List<KnownKey>
                {
                    new KnownKey(Kind.Custom, true, "Info"),
                    new KnownKey(Kind.Server, "Server", true, "Data Source", "Server", "Address", "Addr", "Network Address"),
                    new KnownKey(Kind.Database, "Database", true, "Initial Catalog", "Database", "Jet OLEDB:System Database"),
                    new KnownKey(Kind.IntegratedSecurity, true, "Integrated Security", "Trusted_Connection") { Options = new[] { "True", "False", "Yes", "No", "SSPI" }, DefaultOption = "True" },
                    new KnownKey(Kind.UserId, "User ID", false, "User Id", "Uid", "User"),
                    new KnownKey(Kind.Password, false, "Password", "Pwd"),
                    new KnownKey(Kind.ConnectionTimeout, false, "Connection Timeout", "Connect Timeout", "Timeout"),
                    new KnownKey(Kind.ConnectionLifetime, false, "Connection Lifetime", "Load Balance Timeout"),
                    new KnownKey(Kind.PersistSecurityInfo, false, "Persist Security Info", "PersistSecurityInfo" ) { Options = new[] { "", "True", "False", "Yes", "No" } },
                    new KnownKey(Kind.NetworkLibrary, false, "Network Library", "Network", "Net"),
                    new KnownKey(Kind.MultipleActiveResultSets, "Multiple Result-sets", false, "MultipleActiveResultSets"),
                    new KnownKey(Kind.AttachDbFilename, "DB Filename", false, "AttachDbFilename", "Extended Properties", "Initial File Name"),
                    new KnownKey(Kind.AsynchronousProcessing, "Async. Processing", false, "Asynchronous Processing", "Async") { Options = new[] { "", "True", "False", "Yes", "No" } },
                    new KnownKey(Kind.Language, false, "Language", "Current Language"),
                    new KnownKey(Kind.UserInstance, false, "User Instance"),
                    new KnownKey(Kind.Provider, false, "Provider"),
                    new KnownKey(Kind.MarsConnection, false, "MARS Connection"),
                    new KnownKey(Kind.FailoverPartner, false, "Failover Partner"),
                    new KnownKey(Kind.Encrypt, false, "Encrypt") { Options = new[] { "", "True", "False", "Yes", "No" } },
                    new KnownKey(Kind.TrustServerCertificate, "Trust Server Certificate", false, "TrustServerCertificate") { Options = new[] { "", "True", "False", "Yes", "No" } },
                    new KnownKey(Kind.OleDbServices, "OLE-DB Services", false, "OLE DB Services"),
                    new KnownKey(Kind.OledbKey1, "OLE-DB Key 1", false, "OleDbKey1"),
                    new KnownKey(Kind.OledbKey2, "OLE-DB Key 2", false, "OleDbKey2"),
                    new KnownKey(Kind.Driver, false, "Driver"),
                    new KnownKey(Kind.SourceDb, "Source DB", false, "SourceDb"),
                    new KnownKey(Kind.SourceType, "Source Type", false, "SourceType"),
                    new KnownKey(Kind.WorkstationId, "Workstation ID", false, "Workstation Id", "Wsid"),
                    new KnownKey(Kind.TypeSystemVersion, "System Version", false, "Type System Version") { Options = new[] { "", "Latest", "SQL Server 2000", "SQL Server 2005", "SQL Server 2008" } },
                    new KnownKey(Kind.ApplicationName, false, "Application Name", "App")
            };
        }

        #endregion

        #region Class Definition

        /// <summary>
        /// One parsed or added key/value pair. Key keeps the spelling found in the input, for
        /// example "Addr" rather than "Data Source", so the string is written back the way it was
        /// read.
        /// </summary>
        public class Element
        {
            public Kind Kind { get; }
            /// <summary>
            /// Shows the caption of the matching known key, so an unknown key such as "Foo"
            /// displays as "Info".
            /// </summary>
            public string Caption => KnownKey.Caption;
            public string Key { get; }
            public string Value { get; set; }
            public KnownKey KnownKey { get; }

            internal Element(KnownKey knownKey, string key, string value = null)
            {
                KnownKey = knownKey;
                Kind = knownKey.Kind;
                Key = key;
                Value = value;
            }


            /// <summary>
            /// Uses the Kind name, not the original Key, so an element read from "Addr=srv" prints
            /// as "Server=srv;"; Value and CleanValue build their output from Key instead.
            /// </summary>
            public override string ToString() => Kind + "=" + Value + ";";
        }

        /// <summary>
        /// Describes one setting: its aliases, a display caption, whether it is kept with an empty
        /// value, and an optional fixed list of choices with a default.
        /// </summary>
        public class KnownKey
        {
            public Kind Kind;
            public string Caption;
            public bool KeepIfEmpty;
            public string[] PossibleKeys;
            public string[] Options;
            public string DefaultOption;
            public string DefaultKey => PossibleKeys[0];

            /// <summary>
            /// Caption falls back to the first alias, so at least one key must be passed or keys[0]
            /// throws.
            /// </summary>
            public KnownKey(Kind kind, bool keepIfEmpty, params string[] keys)
            {
                Kind = kind;
                Caption = keys[0];
                KeepIfEmpty = keepIfEmpty;
                PossibleKeys = keys;
            }

            /// <summary>
            /// Used where the display caption differs from every alias, e.g. "DB Filename" for
            /// AttachDbFilename.
            /// </summary>
            public KnownKey(Kind kind, string caption, bool keepIfEmpty, params string[] keys)
            {
                Kind = kind;
                Caption = caption;
                KeepIfEmpty = keepIfEmpty;
                PossibleKeys = keys;
            }

            public string AllKeys(string separator)
            {
                return string.Join(separator, PossibleKeys);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// A null or empty argument gives an instance with no elements.
        /// </summary>
        public ConnectionString(string connectionString = null)
        {
            Parse(connectionString);
        }

        #endregion

        #region Replicate key-value-pairs from .NET SqlConnectionStringBuilder

        /// <summary>
        /// Elements are kept in input order, with added ones at the end; repeats of the same key or
        /// Kind stay as separate entries.
        /// </summary>
        private List<Element> _elements = new List<Element>();

        /// <summary>
        /// Clears the list first, so each call replaces all earlier content.
        /// </summary>
        private void Parse(string connectionString)
        {
            _elements.Clear();
            // Pieces that are blank after splitting, such as the empty tail after a final ';', are
            // dropped; a value that itself contains ';' is cut across two pieces.
            var elementStrings =
                (from a in (connectionString ?? "").Split(';')
                 where !string.IsNullOrWhiteSpace(a)
                 select a).ToList();

            foreach (var elementString in elementStrings)
            {
                var index = elementString.IndexOf('=');
                // A piece without '=' or starting with '=' has no key and is skipped. Only the
                // first '=' splits, so "Pwd=a=b" gives key "Pwd" and value "a=b".
                if (index > 0)
                {
                    var key = Strings.Trim(Strings.Substring(elementString, 0, index));
                    var value = Strings.Trim(Strings.Substring(elementString, index + 1));
                    // Compares the trimmed key with every alias of each entry, ignoring case, and
                    // takes the first entry that matches. For example, "data source" maps to
                    // Server and "Foo" maps to the Custom entry at index 0.
                    var knownKey =
                        _knownKeys.FirstOrDefault(
                            a =>
                            a.PossibleKeys.Any(
                                b => string.Equals(b, key, StringComparison.OrdinalIgnoreCase))) ?? _knownKeys[0];
                    _elements.Add(new Element(knownKey, key, value));
                }
            }
        }

        public SortedList<string, string> ConnectStringElements
        {
            get
            {
                // Sorted, case-insensitive view keyed by the original key text; when two elements
                // share a key ignoring case, the later one overwrites the earlier.
                var res = new SortedList<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var element in _elements)
                    res[element.Key] = element.Value;
                return res;
            }
        }

        /// <summary>
        /// Returns the first element of that Kind, or null when none was parsed or set.
        /// </summary>
        public Element GetElement(Kind kind) => _elements.FirstOrDefault(a => a.Kind == kind);

        /// <summary>
        /// Updates only the first element of the Kind. If there is none, it appends a new one under
        /// the entry's first alias, so setting Server on an empty instance adds the key "Data
        /// Source". Passing null or blank keeps the element in the list, but Value may then leave
        /// it out.
        /// </summary>
        public void SetElementValue(Kind kind, string value)
        {
            var element = _elements.FirstOrDefault(a => (a.Kind == kind));
            if (element == null)
            {
                var knowKey = _knownKeys.FirstOrDefault(a => (a.Kind == kind));
                _elements.Add(new Element(knowKey, knowKey?.PossibleKeys[0], value));
                return;
            }

            element.Value = value;
        }

        /// <summary>
        /// Returns null both when the Kind is absent and when its stored value is null.
        /// </summary>
        public string GetElementValue(Kind kind)
            => _elements.FirstOrDefault(a => (a.Kind == kind))?.Value;

        /// <summary>
        /// Matches the original key text, ignoring case, not the aliases, so "Server" does not find
        /// an element that was read as "Data Source".
        /// </summary>
        public string GetElementValueByKey(string key) => _elements.FirstOrDefault(a => string.Equals(a.Key, key, StringComparison.OrdinalIgnoreCase))?.Value;

        /// <summary>
        /// Writes elements in list order with their original keys. Unknown keys are always written
        /// because the Custom entry is kept when empty. For example, "Server=;Pwd=;" becomes
        /// "Server=;".
        /// </summary>
        public string Value
        {
            get
            {
                // Keys that must be kept even when empty, plus all keys with a value
                return string.Join("",
                                   _elements.Where(a => a.KnownKey.KeepIfEmpty || !string.IsNullOrWhiteSpace(a.Value))
                                                .Select(b => b.Key + "=" + b.Value + ";"));
            }
            // Reparses, discarding all current elements.
            set { Parse(value); }
        }

        /// <summary>
        /// Like Value, but drops unknown keys and every blank value, including those whose known
        /// key is kept when empty. For example, "Server=;Foo=1;Database=db" gives "Database=db;".
        /// </summary>
        public string CleanValue =>
            string.Join("",
                        _elements.Where(a => a.Kind != Kind.Custom && !string.IsNullOrWhiteSpace(a.Value))
                                     .Select(b => b.Key + "=" + b.Value + ";"));

        #endregion

        #region Simple

        public string Server
        {
            get => GetElementValue(Kind.Server);
            set => SetElementValue(Kind.Server, value);
        }

        /// <summary>
        /// Same element as Server; both properties read and write Kind.Server.
        /// </summary>
        public string DataSource
        {
            get => GetElementValue(Kind.Server);
            set => SetElementValue(Kind.Server, value);
        }

        public string Database
        {
            get => GetElementValue(Kind.Database);
            set => SetElementValue(Kind.Database, value);
        }

        public string IntegratedSecurity
        {
            get => GetElementValue(Kind.IntegratedSecurity);
            set => SetElementValue(Kind.IntegratedSecurity, value);
        }

        public string UserId
        {
            get => GetElementValue(Kind.UserId);
            set => SetElementValue(Kind.UserId, value);
        }

        public string Password
        {
            get => GetElementValue(Kind.Password);
            set => SetElementValue(Kind.Password, value);
        }

        public string ConnectionTimeout
        {
            get => GetElementValue(Kind.ConnectionTimeout);
            set => SetElementValue(Kind.ConnectionTimeout, value);
        }

        public string ConnectionLifetime
        {
            get => GetElementValue(Kind.ConnectionLifetime);
            set => SetElementValue(Kind.ConnectionLifetime, value);
        }

        public string PersistSecurityInfo
        {
            get => GetElementValue(Kind.PersistSecurityInfo);
            set => SetElementValue(Kind.PersistSecurityInfo, value);
        }

        public string NetworkLibrary
        {
            get => GetElementValue(Kind.NetworkLibrary);
            set => SetElementValue(Kind.NetworkLibrary, value);
        }

        public string MultipleActiveResultSets
        {
            get => GetElementValue(Kind.MultipleActiveResultSets);
            set => SetElementValue(Kind.MultipleActiveResultSets, value);
        }

        public string AttachDbFilename
        {
            get => GetElementValue(Kind.AttachDbFilename);
            set => SetElementValue(Kind.AttachDbFilename, value);
        }

        public string AsynchronousProcessing
        {
            get => GetElementValue(Kind.AsynchronousProcessing);
            set => SetElementValue(Kind.AsynchronousProcessing, value);
        }

        public string Language
        {
            get => GetElementValue(Kind.Language);
            set => SetElementValue(Kind.Language, value);
        }

        public string UserInstance
        {
            get => GetElementValue(Kind.UserInstance);
            set => SetElementValue(Kind.UserInstance, value);
        }

        public string Provider
        {
            get => GetElementValue(Kind.Provider);
            set => SetElementValue(Kind.Provider, value);
        }

        public string MarsConnection
        {
            get => GetElementValue(Kind.MarsConnection);
            set => SetElementValue(Kind.MarsConnection, value);
        }

        public string FailoverPartner
        {
            get => GetElementValue(Kind.FailoverPartner);
            set => SetElementValue(Kind.FailoverPartner, value);
        }

        public string Encrypt
        {
            get => GetElementValue(Kind.Encrypt);
            set => SetElementValue(Kind.Encrypt, value);
        }

        public string TrustServerCertificate
        {
            get => GetElementValue(Kind.TrustServerCertificate);
            set => SetElementValue(Kind.TrustServerCertificate, value);
        }

        public string OleDbServices
        {
            get => GetElementValue(Kind.OleDbServices);
            set => SetElementValue(Kind.OleDbServices, value);
        }

        public string OledbKey1
        {
            get => GetElementValue(Kind.OledbKey1);
            set => SetElementValue(Kind.OledbKey1, value);
        }

        public string OledbKey2
        {
            get => GetElementValue(Kind.OledbKey2);
            set => SetElementValue(Kind.OledbKey2, value);
        }

        public string Driver
        {
            get => GetElementValue(Kind.Driver);
            set => SetElementValue(Kind.Driver, value);
        }

        public string SourceDb
        {
            get => GetElementValue(Kind.SourceDb);
            set => SetElementValue(Kind.SourceDb, value);
        }

        public string SourceType
        {
            get => GetElementValue(Kind.SourceType);
            set => SetElementValue(Kind.SourceType, value);
        }

        public string WorkstationId
        {
            get => GetElementValue(Kind.WorkstationId);
            set => SetElementValue(Kind.WorkstationId, value);
        }

        public string TypeSystemVersion
        {
            get => GetElementValue(Kind.TypeSystemVersion);
            set => SetElementValue(Kind.TypeSystemVersion, value);
        }

        public string ApplicationName
        {
            get => GetElementValue(Kind.ApplicationName);
            set => SetElementValue(Kind.ApplicationName, value);
        }

        #endregion

        #region Native

        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// A null string gives an empty instance rather than null, because Parse treats null as an
        /// empty string.
        /// </summary>
        public static implicit operator ConnectionString(string value)
        {
            return new ConnectionString(value);
        }

        /// <summary>
        /// Null maps to null; otherwise it returns the Value text, with the same omissions as
        /// Value.
        /// </summary>
        public static implicit operator string(ConnectionString value)
        {
            return value == null ? null : value.Value;
        }

        #endregion
    }
}
