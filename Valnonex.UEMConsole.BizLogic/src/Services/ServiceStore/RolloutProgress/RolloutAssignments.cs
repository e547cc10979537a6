/*
 * Loads in one pass everything the rollout progress services count from and keeps it in memory as
 * sets keyed by id. Load first gives every active group empty device and service sets. It then
 * fills them from the two relation classes, dropping rows of inactive groups and, for services,
 * rows whose service failed the service filter. Last it builds, per device, a case-insensitive set
 * of installed application names. The services compare these through IsInstalled, turn counts into
 * values with Values, and filter their deletes and reads with the lists InList builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using update4u.SPS.DataLayer;
using Valnonex.UEMConsole.Common.Const;
using Valnonex.UEMConsole.Common.Models.Enums.ServiceStore;
using Valnonex.UEMConsole.Common.Services.ServiceStore;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.BizLogic.Services.ServiceStore.RolloutProgress
{
    /// <summary>
    /// What the rollout progress is calculated from: the active assignment groups with their devices and services
    /// (software that Empirum distributes), and the applications that the inventory found installed on each device.
    /// A service counts as installed on a device when its name is "Manufacturer Name Version" of an installed application.
    /// </summary>
    internal class RolloutAssignments
    {
        /// <summary>
        /// Value of the Status column that marks a group as active; only groups with this status
        /// become keys of the two group maps.
        /// </summary>
        const int ActiveStatus = 1;

        /// <summary>
        /// Group id to device ids. Its keys are exactly the active groups, including groups without
        /// members, so a lookup by an active group finds a set.
        /// </summary>
        public Dictionary<Guid, HashSet<Guid>> DevicesByGroup { get; } = new Dictionary<Guid, HashSet<Guid>>();
        /// <summary>
        /// Group id to the ids of its services that are keys of _serviceNames; it has the same keys
        /// as DevicesByGroup.
        /// </summary>
        public Dictionary<Guid, HashSet<Guid>> ServicesByGroup { get; } = new Dictionary<Guid, HashSet<Guid>>();
        /// <summary>
        /// Service id to name for the services that pass the filter of the query in Load; this
        /// decides which service rows AddMembers keeps.
        /// </summary>
        readonly Dictionary<Guid, string> _serviceNames = new Dictionary<Guid, string>();
        /// <summary>
        /// Device id to the names of its installed applications, compared ignoring case; a device
        /// with no installed application has no entry.
        /// </summary>
        readonly Dictionary<Guid, HashSet<string>> _installed = new Dictionary<Guid, HashSet<string>>();

        public static RolloutAssignments Load()
        {
            var result = new RolloutAssignments();
            var groups = ServiceStoreASQLQueryExecutor.Execute(new ServiceStoreASQLQueryContainer<Guid>(
                ServiceStoreDataDefinitions.UEMGroupAssignmentClass,
                new[] { UEMGroupAssignmentClassColumnDefinitions.ObjectID },
                row => (Guid)row[UEMGroupAssignmentClassColumnDefinitions.ObjectID]) { WhereClause = $"Status = {ActiveStatus}" });
            // The sets must exist before AddMembers runs, because it adds only to groups that
            // already have one.
            foreach (var group in groups)
            {
                result.DevicesByGroup[group] = new HashSet<Guid>();
                result.ServicesByGroup[group] = new HashSet<Guid>();
            }

            var services = ServiceStoreASQLQueryExecutor.Execute(new ServiceStoreASQLQueryContainer<KeyValuePair<Guid, string>>(
                ServiceStoreDataDefinitions.SPSArticleClassBase,
                new[] { SPSArticleClassBaseColumnDefinitions.ObjectID, SPSArticleClassBaseColumnDefinitions.Name },
                row => new KeyValuePair<Guid, string>((Guid)row[SPSArticleClassBaseColumnDefinitions.ObjectID], row[SPSArticleClassBaseColumnDefinitions.Name] as string))
                { WhereClause = "ServiceType = 2 AND ManagedBy = 10" });
            // With a duplicate id, the last name read wins.
            foreach (var service in services) result._serviceNames[service.Key] = service.Value;

            // Every device row of an active group counts.
            AddMembers(result.DevicesByGroup, "UEMGroupAssignmentClassComputers", "Computer", id => true);
            // Service rows count only for services in _serviceNames, which is filled just above;
            // this is what lets IsInstalled index _serviceNames for any service found in a group.
            AddMembers(result.ServicesByGroup, "UEMGroupAssignmentClassServices", "Service", result._serviceNames.ContainsKey);

            var applications = FragmentRequestBase.SimpleLoad(SPSDataEngineSchemaReader.ClassGetIDFromName("SPSInventoryClassApplication"),
                "T(SPSComputerClassBase).[Expression-ObjectID] AS Device, ReportedApplication.Manufacturer AS Manufacturer, " +
                "ReportedApplication.Name AS Name, ReportedApplication.Version AS Version", "Installed = 1");
            foreach (DataRow row in applications.Rows)
            {
                var device = (Guid)row["Device"];
                // The set is created on a device's first row with a case-insensitive comparer, so
                // names that differ only in case match.
                if (!result._installed.TryGetValue(device, out var names)) result._installed[device] = names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                // Example: Manufacturer 'Maker', Name 'Editor' and Version '1.0' give 'Maker
                // Editor 1.0', which a service named 'maker editor 1.0' also matches.
                names.Add(string.Join(" ", row["Manufacturer"], row["Name"], row["Version"]));
            }
            return result;
        }

        /// <summary>
        /// Reads every row of a relation class as a group id and a member id. The member is added
        /// when its group is already a key and counts accepts it; rows of inactive groups have no
        /// key and are skipped.
        /// </summary>
        static void AddMembers(Dictionary<Guid, HashSet<Guid>> byGroup, string relationClass, string member, Func<Guid, bool> counts)
        {
            var rows = FragmentRequestBase.SimpleLoad(SPSDataEngineSchemaReader.ClassGetIDFromName(relationClass),
                $"UEMAssignmentGroup.[Expression-ObjectID] AS GroupId, {member}.[Expression-ObjectID] AS MemberId", null);
            foreach (DataRow row in rows.Rows)
            {
                if (byGroup.TryGetValue((Guid)row["GroupId"], out var members) && counts((Guid)row["MemberId"])) members.Add((Guid)row["MemberId"]);
            }
        }

        /// <summary>
        /// False when the device has no installed applications. The service must be a key of
        /// _serviceNames, which holds for every service reached through ServicesByGroup.
        /// </summary>
        public bool IsInstalled(Guid device, Guid service) =>
            _installed.TryGetValue(device, out var names) && names.Contains(_serviceNames[service]);

        /// <summary>Total, installed and progress in percent (whole percent, none when there is nothing to install).</summary>
        public static T Values<T>(T values, int total, int installed) where T : UEMBaseRolloutProgressValuesDomain
        {
            values.Total = total;
            values.Installed = installed;
            // Integer division truncates before the conversion to decimal: 2 installed of 3 gives
            // 200 / 3 = 66, not 66.67. A total of 0 gives null instead of dividing by zero.
            values.Progress = total == 0 ? (decimal?)null : 100 * installed / total;
            return values;
        }

        /// <summary>
        /// Quotes each id and wraps the list in parentheses, e.g. two ids give ('id1', 'id2'); an
        /// empty sequence gives (NULL) instead of an empty ().
        /// </summary>
        public static string InList(IEnumerable<Guid> ids) => "(" + string.Join(", ", ids.Select(id => "'" + id + "'").DefaultIfEmpty("NULL")) + ")";
    }
}
