// Stand-in support: every host stand-in of the installer (Windows services, cluster, IIS, report
// server) writes what it was asked into this one list, so a run can be followed and checked.
using System.Collections.Generic;

namespace Valnonex.CustomizingInstaller.Hosts
{
    public static class HostLog
    {
        static readonly List<string> _entries = new List<string>();

        public static IList<string> Entries
        {
            get { lock (_entries) return _entries.ToArray(); }
        }

        internal static void Add(string entry)
        {
            lock (_entries) _entries.Add(entry);
        }
    }
}
