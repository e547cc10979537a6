// Stand-in for the report server (its SOAP endpoint ReportService2005.asmx and the platform's report
// deployment classes), which this machine has not. Each server URL keeps its own catalog in memory:
// item path -> kind and definition. Reports and data sources deployed through DeployReports are put
// there, GetItemType answers from it, and each change is written to HostLog.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using talnerex.SPS.Config.ReportingServices.ReportServer2008;
using Valnonex.CustomizingInstaller.Hosts;

namespace talnerex.SPS.Config.ReportingServices.ReportServer2008
{
    public enum ItemTypeEnum
    {
        Unknown,
        Folder,
        Report,
        Resource,
        LinkedReport,
        DataSource,
        Model
    }

    public class Warning
    {
        public string Severity { get; set; }
        public string Message { get; set; }
    }

    public class ReportingService2005
    {
        static readonly Dictionary<string, Dictionary<string, Tuple<ItemTypeEnum, byte[]>>> _servers =
            new Dictionary<string, Dictionary<string, Tuple<ItemTypeEnum, byte[]>>>(StringComparer.OrdinalIgnoreCase);

        public string Url { get; set; }
        public ICredentials Credentials { get; set; }
        public int Timeout { get; set; }

        Dictionary<string, Tuple<ItemTypeEnum, byte[]>> Catalog
        {
            get
            {
                lock (_servers)
                {
                    if (!_servers.TryGetValue(Url ?? "", out var catalog))
                        _servers[Url ?? ""] = catalog = new Dictionary<string, Tuple<ItemTypeEnum, byte[]>>(StringComparer.OrdinalIgnoreCase);
                    return catalog;
                }
            }
        }

        public void ListSecureMethods() { }

        public ItemTypeEnum GetItemType(string itemPath)
        {
            lock (_servers) return Catalog.TryGetValue(itemPath, out var item) ? item.Item1 : ItemTypeEnum.Unknown;
        }

        public Warning[] SetReportDefinition(string reportPath, byte[] definition)
        {
            Put(reportPath, ItemTypeEnum.Report, definition);
            return new Warning[0];
        }

        internal void Put(string path, ItemTypeEnum type, byte[] definition)
        {
            lock (_servers) Catalog[path] = Tuple.Create(type, definition);
            HostLog.Add($"report server {type} {path}");
        }
    }
}

namespace Valnonex.ReportingServices.Services
{
    public enum ConnectionType { SQL, OLEDB, ANALYSIS_SERVICES, OLE = OLEDB, AS = ANALYSIS_SERVICES }

    public enum ConnectionAuthentication { NONE, WINDOWSINTEGRATED, Windows = WINDOWSINTEGRATED, DB = NONE }

    public enum Security { Server, UserNamePassword, WindowsAuthention, SpsCredentialsOnly, SameAsReport }

    public class DeployReportsException : Exception
    {
        public DeployReportsException(string message) : base(message) { }

        public DeployReportsException(Exception inner) : base(inner.Message, inner) { }
    }

    public class DeployReports
    {
        readonly ReportingService2005 _rs;

        public DeployReports(string serverUrl, string rootFolder, string user)
        {
            _rs = new ReportingService2005 { Url = serverUrl.TrimEnd('/') + "/ReportService2005.asmx" };
            ServerRootFolder = "/" + (rootFolder ?? "").Trim('/');
        }

        public string ServerRootFolder { get; }

        /// <summary>Puts the report file (relative to the local root) under the server root folder; returns the warnings' count.</summary>
        public int DeployFile(string localRootFolder, string filePath)
        {
            var path = Path.Combine(localRootFolder, filePath);
            if (!File.Exists(path)) throw new DeployReportsException("File doesn't exist");
            var directory = (Path.GetDirectoryName(filePath) ?? "").Replace('\\', '/').Trim('/');
            var reportPath = ServerRootFolder + (directory.Length > 0 ? "/" + directory : "") + "/" + Path.GetFileNameWithoutExtension(filePath);
            return _rs.SetReportDefinition(reportPath, File.ReadAllBytes(path)).Length;
        }

        public void CreateRootDataSource(string name, string description, ConnectionType connectionType, string connectionString,
            string userName, string password, ConnectionAuthentication authentication, Security security)
        {
            _rs.Put(ServerRootFolder + "/" + name, talnerex.SPS.Config.ReportingServices.ReportServer2008.ItemTypeEnum.DataSource,
                System.Text.Encoding.UTF8.GetBytes(connectionString ?? ""));
        }
    }
}
