/*
 * Wraps a DbConnectionStringBuilder so common SQL Server and OLE DB connection string settings can
 * be read and edited through typed properties. Each Keywords member indexes the _keywords array,
 * and GetAt and SetAt use that text as the builder key, so the two lists must stay in the same
 * order. Several properties also accept an alternative keyword, such as Server for Data Source.
 * Setting the whole string or IntegratedSecurity runs MeasureValues, which drops credentials that
 * do not apply. ToString masks the password, while Value returns the raw text.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

namespace Valnonex.Common.Db
{
    /// <summary>
    /// The ConnectionString is a homogeneous replacement for the DbConnectionStringBuilder class.
    /// It helps to manipulate database connectionstrings and supports the most common database connection styles.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Value}")]
    public sealed class ConnectionString : ISerializable, IEquatable<ConnectionString>
    {
        #region Keywords

        /// <summary>
        /// The position of each member is its index into _keywords; the last three are alias
        /// keywords that are read when the primary keyword is missing.
        /// </summary>
        enum Keywords
        {
            DataSource,
            FailoverPartner,
            AttachDBFilename,
            InitialCatalog,
            IntegratedSecurity,
            PersistSecurityInfo,
            UserID,
            Password,
            Enlist,
            Pooling,
            MinPoolSize,
            MaxPoolSize,
            AsynchronousProcessing,
            ConnectionReset,
            MultipleActiveResultSets,
            Replication,
            ConnectTimeout,
            Encrypt,
            TrustServerCertificate,
            LoadBalanceTimeout,
            NetworkLibrary,
            PacketSize,
            TypeSystemVersion,
            ApplicationName,
            CurrentLanguage,
            WorkstationID,
            UserInstance,
            ContextConnection,
            TransactionBinding,
            ApplicationIntent,
            MultiSubnetFailover,
            ConnectRetryCount,
            ConnectRetryInterval,
            FileName,
            OleDbServices,
            Provider,
            Server, // alternative for DataSource
            ConnectionTimeout, // alternative for ConnectTimeout
            Database // alternative for InitialCatalog
        }

        #endregion

        /// <summary>
        /// Holds all key/value pairs; every property reads and writes through it.
        /// </summary>
        readonly System.Data.Common.DbConnectionStringBuilder _builder;
        /// <summary>
        /// Keyword texts in Keywords order; for example, Keywords.InitialCatalog (index 3) maps to
        /// Initial Catalog.
        /// </summary>
        readonly string[] _keywords;

        /// <summary>
        /// Starts empty; the other constructors chain here, so _builder and _keywords are always
        /// set.
        /// </summary>
        public ConnectionString()
        {
            _builder = new System.Data.Common.DbConnectionStringBuilder();
            _keywords = new string[]
            {
                "Data Source",
                "Failover Partner",
                "AttachDbFilename",
                "Initial Catalog",
                "Integrated Security",
                "Persist Security Info",
                "User ID",
                "Password",
                "Enlist",
                "Pooling",
                "Min Pool Size",
                "Max Pool Size",
                "Asynchronous Processing",
                "Connection Reset",
                "MultipleActiveResultSets",
                "Replication",
                "Connect Timeout",
                "Encrypt",
                "TrustServerCertificate",
                "Load Balance Timeout",
                "Network Library",
                "Packet Size",
                "Type System Version",
                "Application Name",
                "Current Language",
                "Workstation ID",
                "User Instance",
                "Context Connection",
                "Transaction Binding",
                "ApplicationIntent",
                "MultiSubnetFailover",
                "ConnectRetryCount",
                "ConnectRetryInterval",
                "File Name",
                "OLE DB Services",
                "Provider",
                "Server",
                "Connection Timeout",
                "Database"
            };
        }

        public ConnectionString(string connectionString) : this()
        {
            Guard.NullArgument(connectionString, "connectionString", false);

            // The builder parses the text and throws on malformed input; MeasureValues then
            // removes credentials that do not match the security mode.
            _builder.ConnectionString = connectionString;
            MeasureValues();
        }

        public ConnectionString(ConnectionString source)
            : this()
        {
            Guard.NullArgument(source, "source");
            // Only the raw text is copied and MeasureValues is not run, so the copy matches the
            // source exactly.
            _builder.ConnectionString = source._builder.ConnectionString;
        }

        public ConnectionString(SerializationInfo info, StreamingContext ctx)
            : this()
        {
            Guard.NullArgument(info, "info");

            // Reads the value that GetObjectData stored under ConStr.
            _builder.ConnectionString = info.GetString("ConStr");
        }


        /// <summary>
        /// Keeps the credentials consistent with the security mode. With integrated security, User
        /// ID and Password are removed; otherwise the Integrated Security key is removed, and both
        /// credentials are removed as well when no login is set. For example, Integrated
        /// Security=false;Password=x with no User ID leaves neither key.
        /// </summary>
        void MeasureValues()
        {
            // Reading IntegratedSecurity may itself rewrite an SSPI value to true.
            if (IntegratedSecurity)
            {
                _builder.Remove("User ID");
                _builder.Remove("Password");
            }
            else
            {
                _builder.Remove("Integrated Security");
                if (String.IsNullOrWhiteSpace(Login))
                {
                    _builder.Remove("User ID");
                    _builder.Remove("Password");
                }
            }
        }

        /// <summary>
        /// Validates the connection string and returns an error message if the validation failed.
        /// </summary>
        /// <param name="errorMessage">Contains the error message if validated to false.</param>
        /// <returns>true=the connectionstring is valid; false=the validation failed and errorMessage will be filled.</returns>
        public bool Validate(out string errorMessage)
        {
            // All failures are collected, one per line, instead of stopping at the first.
            StringBuilder sb = new StringBuilder();
            if (String.IsNullOrWhiteSpace(Server))
            {
                sb.AppendLine("Data Source required.");
            }
            // With an OLE DB provider set, the database name is neither required nor checked.
            if (String.IsNullOrWhiteSpace(OleProvider) && String.IsNullOrWhiteSpace(Database))
            {
                sb.AppendLine("Initial Catalog required.");
            }
            else if (String.IsNullOrWhiteSpace(OleProvider) && !Common.Validate.DatabaseName(Database))
            {
                sb.AppendLine("Invalid Initial Catalog value.");
            }
            if (!IntegratedSecurity)
            {
                if (String.IsNullOrWhiteSpace(Login))
                {
                    sb.AppendLine("UserID is required, if IntegratedSecurity=False.");
                }
            }
            // An empty string, for example, yields three lines: Data Source required, Initial
            // Catalog required and UserID required.
            errorMessage = sb.Length > 0 ? sb.ToString() : null;

            return String.IsNullOrWhiteSpace(errorMessage);
        }

        #region properties

        public string Server
        {
            get
            {
                // Data Source wins; the Server alias is read only when Data Source is missing or
                // empty.
                string result = GetAt<string>(Keywords.DataSource);
                if (string.IsNullOrEmpty(result))
                {
                    result = GetAt<string>(Keywords.Server);
                }

                return result;
            }
            set
            {
                // The setter keeps whichever keyword style is present: without Data Source it
                // writes Server, and only the Data Source branch turns . into localhost.
                if (this.GetAt(Keywords.DataSource) == null)
                {
                    this.SetAt(Keywords.Server, value);
                }
                else
                {
                    this.SetAt(Keywords.DataSource, value == "." ? "localhost" : value);
                }
            }
        }

        public string Database
        {
            get
            {
                // Same alias rule as Server: Initial Catalog is read first, then Database.
                string result = GetAt<string>(Keywords.InitialCatalog);
                if (string.IsNullOrEmpty(result))
                {
                    result = GetAt<string>(Keywords.Database);
                }

                return result;
            }
            set
            {
                // Writes the Database alias unless an Initial Catalog key already exists.
                if (this.GetAt<string>(Keywords.InitialCatalog) == null)
                {
                    this.SetAt(Keywords.Database, value);
                }
                else
                {
                    this.SetAt(Keywords.InitialCatalog, value);
                }
            }
        }

        public bool IntegratedSecurity
        {
            get
            {
                string val = GetAt<string>(Keywords.IntegratedSecurity);
                // SSPI and yes cannot be converted to bool, so they are rewritten as true in the
                // builder and true is returned; other values go through GetAt<bool>, and a missing
                // key reads as false.
                if (!string.IsNullOrWhiteSpace(val) && (val.Equals("SSPI", StringComparison.OrdinalIgnoreCase) || val.Equals("yes", StringComparison.OrdinalIgnoreCase)))
                {
                    SetAt(Keywords.IntegratedSecurity, "true");
                    return true;
                }
                else
                {
                    return GetAt<bool>(Keywords.IntegratedSecurity);
                }
            }
            set
            {
                SetAt(Keywords.IntegratedSecurity, value);
                // MeasureValues runs after each change, so turning integrated security on removes
                // User ID and Password, and turning it off with no login removes them too.
                MeasureValues();
            }
        }

        public string Login
        {
            get { return GetAt<string>(Keywords.UserID); }
            set { SetAt(Keywords.UserID, value); }
        }

        public string Password
        {
            get { return GetAt<string>(Keywords.Password); }
            set { SetAt(Keywords.Password, value); }
        }

        public bool PersistSecurityInfo
        {
            get
            {
                return GetAt<bool>(Keywords.PersistSecurityInfo);
            }
            set { SetAt(Keywords.PersistSecurityInfo, value); }
        }

        public bool AsynchronousProcessing
        {
            get
            {
                return GetAt<bool>(Keywords.AsynchronousProcessing);
            }
            set { SetAt(Keywords.AsynchronousProcessing, value); }
        }

        public bool MultipleActiveResultSets
        {
            get
            {
                return GetAt<bool>(Keywords.MultipleActiveResultSets);
            }
            set { SetAt(Keywords.MultipleActiveResultSets, value); }
        }

        public int ConnectTimeout
        {
            // A missing Connect Timeout reads as 0; the Connection Timeout alias is not consulted.
            get { return GetAt<int>(Keywords.ConnectTimeout); }
            set { SetAt(Keywords.ConnectTimeout, value); }
        }

        public string ApplicationName
        {
            get { return GetAt<string>(Keywords.ApplicationName); }
            set { SetAt(Keywords.ApplicationName, value); }
        }

        /// <summary>
        /// For OLE DB only.
        /// </summary>
        public string OleProvider
        {
            // Validate also reads this to relax its database checks.
            get { return GetAt<string>(Keywords.Provider); }
            set { SetAt(Keywords.Provider, value); }
        }

        public string Value
        {
            // Unlike ToString, this returns the text with the password visible.
            get { return this._builder.ConnectionString; }
            set
            {
                // Replacing the whole string runs MeasureValues again on the new content.
                this._builder.ConnectionString = value;
                MeasureValues();
            }
        }

        public bool IsEmpty
        {
            get
            {
                // The string counts as empty when it names no database under either keyword, or no
                // server under either keyword; for example, Server=x alone is empty.
                if (string.IsNullOrWhiteSpace(this.GetAt<string>(Keywords.Database)) &&
                    string.IsNullOrWhiteSpace(this.GetAt<string>(Keywords.InitialCatalog)))
                {
                    return true;
                }

                if (!(string.IsNullOrWhiteSpace(this.GetAt<string>(Keywords.DataSource)) &&
                    string.IsNullOrWhiteSpace(this.GetAt<string>(Keywords.Server))))
                {
                    return false;
                }

                return true;
            }
        }
        #endregion

        #region ToString, Clone, Implicit CStr

        public override string ToString()
        {
            // The password is masked only when it is present, not blank, and integrated security
            // is off.
            if (!IntegratedSecurity && this._builder.ContainsKey("Password") && !String.IsNullOrWhiteSpace(Password))
            {
                // A separate builder is used so the "..." mask never reaches _builder.
                System.Data.Common.DbConnectionStringBuilder builder = new System.Data.Common.DbConnectionStringBuilder();
                builder.ConnectionString = this._builder.ConnectionString;
                builder[_keywords[(int)Keywords.Password]] = "...";
                return builder.ConnectionString;
            }
            else
            {
                return this._builder.ToString();
            }
        }

        public ConnectionString Clone()
        {
            // Goes through the copy constructor, so the clone has the same raw text in its own
            // builder.
            return new ConnectionString(this);
        }

        public static implicit operator ConnectionString(string str)
        {
            // A null string converts to a null reference rather than to an empty instance; any
            // other string is parsed by the string constructor, including MeasureValues.
            if (str == null) return null;
            return new ConnectionString(str);
        }
        #endregion

        #region ISerializable

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Only the raw text is serialized, under ConStr, the key that the serialization
            // constructor reads.
            info.AddValue("ConStr", _builder != null ? _builder.ConnectionString : string.Empty);
        }

        #endregion

        #region Private

        private object GetAt(Keywords keyword)
        {
            string keywordText = this._keywords[(int)keyword];
            // Untyped read in which a missing keyword gives null; the Server setter uses this to
            // test whether Data Source is present.
            if (!this._builder.ContainsKey(keywordText))
                return null;

            return this._builder[keywordText];
        }

        private T GetAt<T>(Keywords keyword)
        {
            string keywordText = this._keywords[(int)keyword];
            // A missing keyword yields default(T): null, false or 0.
            if (!this._builder.ContainsKey(keywordText))
                return default(T);

            var val = this._builder[keywordText];
            var valString = val as string; // For type casting
            if (valString != null)
            {
                // String values are converted with the invariant culture, so "30" becomes the int
                // 30 and "true" the bool true; values stored as other types go through
                // Convert.ChangeType.
                return (T)((IConvertible)valString).ToType(typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return (T)Convert.ChangeType(val, typeof(T));
            }
        }

        private void SetAt(Keywords keyword, object value)
        {
            string keywordText = this._keywords[(int)keyword];
            this._builder[keywordText] = value;
        }

        #endregion

        #region IEquatable
        public bool Equals(ConnectionString other)
        {
            if (other == null) return false;
            // Compares the raw text ignoring case, so the same settings in a different order are
            // not equal.
            return this._builder.ConnectionString.Equals(other._builder.ConnectionString, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
