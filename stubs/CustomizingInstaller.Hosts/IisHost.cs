// Stand-in for the IIS web server, which this machine has not. It keeps the web applications of
// each host by name with their virtual path and folder, and writes each call to HostLog
// ("iis install HOST NAME PATH", "iis remove HOST NAME").
using System;
using System.Collections.Generic;

namespace Valnonex.CustomizingInstaller.Hosts
{
    public static class IisHost
    {
        static readonly Dictionary<string, string> _apps = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void InstallApplication(string host, string name, string virtualPath, string physicalPath)
        {
            lock (_apps) _apps[host + "/" + name] = virtualPath + "|" + physicalPath;
            HostLog.Add($"iis install {host} {name} {virtualPath}");
        }

        public static bool RemoveApplication(string host, string name)
        {
            bool removed;
            lock (_apps) removed = _apps.Remove(host + "/" + name);
            HostLog.Add($"iis remove {host} {name}");
            return removed;
        }
    }
}
