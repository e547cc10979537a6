// Stand-in for the cluster's WMI access (System.Management), which this machine has not.
// A resource group is named by the path "Class.Name='GROUP'"; the methods TakeOffline and
// BringOnline set its Status, and each call is written to HostLog ("cluster NAME TakeOffline GROUP").
using System;
using System.Collections.Generic;
using Valnonex.CustomizingInstaller.Hosts;

namespace System.Management
{
    public class ConnectionOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class ManagementScope
    {
        public ManagementScope(string path) : this(path, null) { }

        /// <summary>
        /// The options are ignored here, so Username and Password reach nothing; System.Management
        /// uses them when the scope connects.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; }

        internal string Name => Path.Substring(Path.IndexOf("Name=", StringComparison.OrdinalIgnoreCase) + 5).Trim('\'', '"');
    }

    public class ManagementBaseObject : IDisposable
    {
        protected static readonly Dictionary<string, string> States = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public void Dispose() { }
    }

    public class ManagementObject : ManagementBaseObject
    {
        readonly ManagementScope _scope;
        readonly ManagementPath _path;

        public ManagementObject(ManagementScope scope, ManagementPath path, object options)
        {
            _scope = scope;
            _path = path;
        }

        public object this[string property] =>
            property == "Status" ? (States.TryGetValue(_path.Name, out var status) ? status : "Online") : null;

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            if (methodName != "TakeOffline" && methodName != "BringOnline")
                throw new ManagementException("Unknown method " + methodName);
            lock (States) States[_path.Name] = methodName == "TakeOffline" ? "Offline" : "Online";
            HostLog.Add($"cluster {_scope.Path} {methodName} {_path.Name}");
            return new ManagementBaseObject();
        }

        /// <summary>
        /// This does nothing here; in System.Management, Get binds the object to its WMI instance
        /// and reads its properties.
        /// </summary>
        public void Get() { }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }
}
