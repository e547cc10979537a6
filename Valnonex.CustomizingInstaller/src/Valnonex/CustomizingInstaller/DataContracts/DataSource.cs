/*
 * Defines an exception that carries a message and optionally an inner exception, and a plain bag
 * of public fields that describes a report data source. The connection, authentication and
 * credential-handling fields take their types from the ReportingServices.Services namespace.
 */
using System;

namespace Valnonex.CustomizingInstaller.DataContracts
{
    // ReSharper disable once InconsistentNaming
    [Serializable]
    public class CertificateException : Exception
    {
        public CertificateException(string message) : base(message) { }

        public CertificateException(string message, Exception ex) : base(message, ex) { }
    }

    /// <summary>
    /// All members are public fields with no checks, so nothing ties UserName and Password to the
    /// chosen Authentication or Security value.
    /// </summary>
    public class CustDataSourceType
    {
        /// <summary>
        /// Guid.Empty is what this holds until a caller sets it.
        /// </summary>
        public Guid DataSourceId;                                    // to be used when generated via the UI

        public string DbSourceName;                               // custom name for the data source
        public string Description;                                   // custom description text
        public ReportingServices.Services.ConnectionType ConnectionType;        // SqlServerConnectString, SharepointConnectString, OLEDB, ODBC
        public string ConnectionString;                            // how to connect to the report server

        public string UserName;                                  // username for the data source
        public string Password;                                  // password for this datasource
        public ReportingServices.Services.ConnectionAuthentication Authentication; // use or not use authentication
        public ReportingServices.Services.Security Security;     // credential handling of the data source
    }
}
