using System;
using Valnonex.ReportingServices.Services;

namespace CustomizingInstaller.DataContracts
{
    /// <summary>
    /// ReportServer DataSource
    /// </summary>
    public class CustDataSourceType
    {
        /// <summary>
        /// gets or sets Valnonex.ReportingServices.Services.(verschiedenes)
        /// </summary>
        public Guid DataSourceId;

        /// <summary>
        /// gets or sets Valnonex.ReportingServices.Services.(verschiedenes)
        /// </summary>
        public string DbSourceName;

        /// <summary>
        /// gets or sets Valnonex.ReportingServices.Services.(verschiedenes)
        /// </summary>
        public string Description;

        /// <summary>
        /// gets or sets Valnonex.ReportingServices.Services.(verschiedenes)
        /// </summary>
        public ConnectionType ConnectionType;
        /// <summary>
        /// gets or sets Valnonex.ReportingServices.Services.(verschiedenes)
        /// </summary>
        public string ConnectionString;

        /// <summary>
        /// gets or sets Valnonex.ReportingServices.Services.(verschiedenes)
        /// </summary>
        public string UserName;

        /// <summary>
        /// gets or sets Valnonex.ReportingServices.Services.(verschiedenes)
        /// </summary>
        public string Password;

        /// <summary>
        /// gets or sets Valnonex.ReportingServices.Services.(verschiedenes)
        /// </summary>
        public ConnectionAuthentication Authentication;
        /// <summary>
        /// gets or sets Valnonex.ReportingServices.Services.(verschiedenes)
        /// </summary>
        public Security Security;
    }
}
