/*
 * Splits a SQL Server name of the form server\instance at its first backslash, replaces the local
 * aliases "." and "localhost" with the machine name, and exposes the parts, a rebuilt full name
 * and whether the server is this machine. Null or empty input leaves both parts null.
 */
using System;

namespace Valnonex.Common
{
    /// <summary>
    /// This class assumes here that the server instance has the format <c><i>server</i> \ <i>instance</i></c>.
    /// E.g.: <c>.\SQLIMPAC</c>
    /// </summary>
    public class ServerNameParser
    {
        /// <summary>
        /// Represents database server.
        /// </summary>
        readonly string _server;

        /// <summary>
        /// Represents server instance.
        /// </summary>
        readonly string _instance;

        /// <summary>
        /// Initializes new instance of <see cref="ServerNameParser"/>.
        /// </summary>
        /// <param name="serverInstance">Specifies raw server's instance name to parse.</param>
        public ServerNameParser(string serverInstance)
        {
            if (string.IsNullOrEmpty(serverInstance)) return;

            // Only the first backslash splits: "host\a\b" gives server "host" and instance "a\b";
            // a trailing backslash gives an empty instance, which FullName then omits.
            var index = serverInstance.IndexOf("\\", StringComparison.Ordinal);

            if (index >= 0)
            {
                _server = serverInstance.Substring(0, index);
                _instance = serverInstance.Substring(index + 1);
            }
            else
            {
                _server = serverInstance;
            }

            // Example: ".\SQLEXPRESS" on machine PC01 gives Server PC01, FullName PC01\SQLEXPRESS
            // and IsLocalServer true; other spellings such as an IP address are kept as written.
            if (_server == "." || string.Compare(_server, "localhost", StringComparison.OrdinalIgnoreCase) == 0)
            {
                _server = Environment.MachineName;
            }
        }

        /// <summary>
        /// Returns the name of the database server.
        /// </summary>
        public string Server => _server;

        /// <summary>
        /// Returns the name of the database instance.
        /// </summary>
        /// <remarks>
        /// If database instance is empty then it is MSSQLSERVER by default.
        /// </remarks>
        public string Instance => _instance;

        /// <summary>
        /// Returns <see langword="true"/> if the current database server is the local server.
        /// </summary>
        public bool IsLocalServer => string.Compare(_server, Environment.MachineName, StringComparison.OrdinalIgnoreCase) == 0;

        /// <summary>
        /// Returns the full qualified server name in the format: \<c>server</c>\<c>instance</c>.
        /// </summary>
        public string FullName => string.IsNullOrEmpty(_instance) ? _server : _server + "\\" + _instance;
    }
}
