/*
 * Names a Windows service that installation acts on, together with the operation to apply. Known
 * services are listed in _appMap, where one ServiceApp may have several service names. _map
 * inverts that into a case-insensitive name lookup, and App resolves Name through it. The equality
 * comparer treats two references as equal when they resolve to the same known app or share a name
 * ignoring case, so "W3SVC" and "World Wide Web Publishing Service" count as one.
 * List.AddByController collects a service's dependent services recursively, adding each one once.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    internal class MapList : SortedList<ServiceApp, string[]>
    {
        /// <summary>
        /// Assigns through the indexer, so a repeated app replaces its earlier names instead of
        /// throwing. The params array lets the collection initializer list several names per app.
        /// </summary>
        public void Add(ServiceApp app, params string[] names)
        {
            this[app] = names;
        }
    }

    [Serializable]
    [XmlType("Service")]
    public class ServiceReference
    {
        private ServiceApp? _app;

        /// <summary>
        /// Rebuilt from _appMap on every read. Each name of an app becomes a key pointing back to
        /// that app, matched ignoring case.
        /// </summary>
        private static SortedList<string, ServiceApp> _map
        {
            get
            {
                var list = new SortedList<string, ServiceApp>(StringComparer.OrdinalIgnoreCase);
                foreach (var m in _appMap)
                    foreach (var p in m.Value)
                        list[p] = m.Key;
                return list;
            }
        }

        [XmlIgnore]
        public ServiceApp App
        {
            get
            {
                // Resolved on first read and cached in _app. Changing Name afterwards does not
                // update App, and names missing from the map resolve to Unknown.
                if (!_app.HasValue)
                {
                    ServiceApp app;
                    _app = _map.TryGetValue(Name, out app) ? app : ServiceApp.Unknown;
                }
                return _app.Value;
            }
        }


        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public ServiceReferenceOperation Operation { get; set; }

        [XmlIgnore]
        public static EqualityComparer EqualityComparerInstance => EqualityComparer.Instance;

        public class EqualityComparer : IEqualityComparer<ServiceReference>
        {
            private static EqualityComparer _instance;

            public bool Equals(ServiceReference x, ServiceReference y)
            {
                // Two Unknown references match only by name. References to the same known app
                // match even when their names are different aliases.
                return (x.App == y.App && x.App != ServiceApp.Unknown) || string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode(ServiceReference obj)
            {
                // Hashes by app when known and by case-insensitive name otherwise, so aliases of
                // one app land in the same bucket.
                return obj.App != ServiceApp.Unknown ? obj.App.GetHashCode() : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name);
            }

            public static EqualityComparer Instance => _instance ?? (_instance = new EqualityComparer());
        }


        public class List : System.Collections.Generic.List<ServiceReference>
        {
            public void AddByController(ServiceController controller)
            {
                // Each dependent is added with StopAndStart and then searched for its own
                // dependents, so the whole dependency tree is gathered. NotNull covers a null
                // DependentServices array.
                foreach (var d in controller.DependentServices.NotNull())
                {
                    var r = new ServiceReference(d.ServiceName, ServiceReferenceOperation.StopAndStart);
                    this.AddIfNew(r, EqualityComparerInstance);
                    AddByController(d);
                }
            }
        }

        public ServiceReference()
        {
        }

        public ServiceReference(string name, ServiceReferenceOperation operation = ServiceReferenceOperation.StopAndStart)
        {
            Name = name;
            Operation = operation;
        }

        /// <summary>
        /// Shows the app's description for known services and the raw name otherwise.
        /// </summary>
        public override string ToString()
        {
            if (App != ServiceApp.Unknown)
                return App.ToString(EnumStringChoice.Description);
            return Name;
        }

        /// <summary>
        /// Maps each known ServiceApp to the service names that identify it. Adding an alias here
        /// makes App, equality and ToString recognize it.
        /// </summary>
        static MapList _appMap = new MapList
        {
            {ServiceApp.Common, "Valnonex.SPS.Engines.Common"},
            {ServiceApp.CommonX86, "Valnonex.SPS.Engines.CommonX86"},
            {ServiceApp.Scheduler, "Valnonex.SPS.Engines.Scheduler"},
            {ServiceApp.Gateway, "Valnonex.Data.Gateway"},
            {ServiceApp.W3Svc, "W3SVC", "World Wide Web Publishing Service"},
            {ServiceApp.Worker, "Valnonex.Worker", "Valnonex.Worker.Host" },
            {ServiceApp.Uaf, "ValnonexUAF", "Valnonex.Platform.Service.Host" },
            {ServiceApp.Was, "Was" },
            {ServiceApp.IisAdmin, "IisAdmin" },
            {ServiceApp.MsnqActivator, "NetMsmqActivator" },
            {ServiceApp.NetTcpActivator, "NetTcpActivator" },
            {ServiceApp.NetPipeActivator, "NetPipeActivator" },
        };
    }
}
