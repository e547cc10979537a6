/*
 * Describes one connection: a ConnectionType, an optional connection string and a Parameters
 * dictionary of names and values, compared by value and readable through a string indexer.
 */
using System;
using System.Collections.Generic;

namespace Valnonex.Common.Configuration
{
    /// <summary>
    /// Type connection parameters and connection string from Parameters-Collection like Endpoint to Host1.
    /// </summary>
    public class ConnectionConfig : MarshalByRefObject
    {
        /// <summary>
        /// Parametrs collection, which is filled in config-file via Valnonex.Common.Configuration.EntityParamElement
        /// </summary>
        public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>();

        public static readonly string ApiTokenKey = "ApiToken";
        public static readonly string ApiTokenExchangeUrlKey = "TokenExchangeUrl";

        public ConnectionConfig()
        {
        }

        public ConnectionConfig(ConnectionType connectionType, string connectionString, Dictionary<string, string> parameters = null)
        {
            ConnectionType = connectionType;
            ConnectionString = connectionString;
            if (parameters != null)
            {
                // Entries are copied one by one, so later changes to the passed dictionary do not
                // affect this instance.
                foreach (var p in parameters)
                {
                    Parameters[p.Key] = p.Value;
                }
            }
        }

        /// <summary>
        /// Connection type, which is filled in config-file via Valnonex.Common.Configuration.EntityParamElement.
        /// </summary>
        public ConnectionType ConnectionType { get; set; }

        /// <summary>
        /// Connection string. If not empty it log be taken instead of Parameters-Collection, which is filled in config-file via Valnonex.Common.Configuration.EntityParamElement.
        /// </summary>
        public String ConnectionString { get; set; }

        public override object InitializeLifetimeService()
        {
            // Returning null gives the remoted instance an unlimited lease.
            return null;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ConnectionConfig;

            // ConnectionString is compared with ==, which is ordinal and case-sensitive;
            // Parameters are compared by EqualityHelper.
            return other != null && this.ConnectionType == other.ConnectionType && ConnectionString == other.ConnectionString && EqualityHelper.CompareDictionary(Parameters, other.Parameters);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The enum value seeds the hash, a null ConnectionString contributes 0, and each
                // step multiplies by 397 inside unchecked so that overflow wraps.
                var hashCode = (int)this.ConnectionType;
                hashCode = (hashCode * 397) ^ (ConnectionString != null ? ConnectionString.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ EqualityHelper.HashCodeDictionary(Parameters);
                return hashCode;
            }
        }

        public string this[string key]
        {
            // Reading a missing key throws KeyNotFoundException; setting a key adds or replaces
            // the entry.
            get { return Parameters[key]; }
            set { Parameters[key] = value; }
        }
    }
}
