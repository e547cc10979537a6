/*
 * Reads computer objects from the service store and maps each row to a device domain object,
 * together with the general rollout progress values stored for it. Every read goes through
 * GetByWhereExpression with the fixed column list and MapRow. The ordering and paging of
 * Get(QueryOptions) and the hybrid merge of GetMerged run in memory on the full result. The
 * methods that would change devices throw instead. The three management type constants decide
 * which devices GetMerged folds together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.OData.Extensions;
using System.Web.OData.Query;
using Valnonex.Hosting.Contracts;
using Valnonex.Persistence.Contracts;
using Valnonex.UEMConsole.Common.Const;
using Valnonex.UEMConsole.Common.Models.Enums.ServiceStore;
using Valnonex.UEMConsole.Common.Services.ServiceStore;
using Valnonex.UEMConsole.Contracts.Services.Base;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore;
using Valnonex.UEMConsole.Domain.Models;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.BizLogic.Services.ServiceStore
{
    /// <summary>
    /// Reads the devices (SPSComputerClassBase) of the service store through the data engine.
    /// </summary>
    public class ServiceStoreDeviceService : IServiceStoreDeviceService
    {
        /// <summary>
        /// Management type values as found in the pickup column; GetMerged pairs a classic device
        /// with a modern one and marks the one it keeps as hybrid.
        /// </summary>
        public const int ManagementTypeClassic = 3;
        public const int ManagementTypeModern = 10;
        public const int ManagementTypeHybrid = 20001;

        /// <summary>
        /// Columns loaded for every device; MapRow reads every one of them, so each must stay in
        /// this list.
        /// </summary>
        static readonly string[] Columns =
        {
            SPSComputerClassBaseColumnDefinitions.ObjectID,
            SPSComputerClassBaseColumnDefinitions.ID,
            SPSComputerClassBaseColumnDefinitions.Name,
            SPSComputerClassBaseColumnDefinitions.Domain,
            SPSComputerClassBaseColumnDefinitions.SerialNumber,
            SPSComputerClassBaseColumnDefinitions.InventoryNumber,
            SPSComputerClassBaseColumnDefinitions.LastSeen,
            SPSComputerClassBaseColumnDefinitions.Location,
            SPSComputerClassBaseColumnDefinitions.Model,
            SPSComputerClassBaseColumnDefinitions.OrganizationalUnitRef,
            SPSComputerClassBaseColumnDefinitions.OrganizationalUnitName,
            SPSComputerClassBaseColumnDefinitions.PrincipalUserRef,
            SPSComputerClassBaseColumnDefinitions.PrincipalUserFirstName,
            SPSComputerClassBaseColumnDefinitions.PrincipalUserLastName,
            SPSComputerClassBaseColumnDefinitions.EmpirumClientId,
            SPSComputerClassBaseColumnDefinitions.OSPlatform,
            SPSComputerClassBaseColumnDefinitions.OSVersion,
            SPSComputerClassBaseColumnDefinitions.TypeName,
            SPSComputerClassBaseColumnDefinitions.OwnershipPickup,
            SPSComputerClassBaseColumnDefinitions.StatusPickup,
            SPSComputerClassBaseColumnDefinitions.TypePickup,
            SPSComputerClassBaseColumnDefinitions.ManagementTypePickup,
            SPSComputerClassBaseColumnDefinitions.ManagementTypeStr,
            SPSComputerClassBaseColumnDefinitions.UEMDeviceRolloutProgressGeneralInstall,
            SPSComputerClassBaseColumnDefinitions.UEMDeviceRolloutProgressGeneralTotal,
            SPSComputerClassBaseColumnDefinitions.UEMDeviceRolloutProgressGeneralProgress
        };

        // The columns that a device list can be ordered by, with the value each one orders by.
        static readonly Dictionary<string, Func<UEMDeviceDomain, object>> OrderKeys =
            new Dictionary<string, Func<UEMDeviceDomain, object>>(StringComparer.OrdinalIgnoreCase)
            {
                [SPSComputerClassBaseColumnDefinitions.ID] = d => d.ID,
                [SPSComputerClassBaseColumnDefinitions.Name] = d => d.Name,
                [SPSComputerClassBaseColumnDefinitions.SerialNumber] = d => d.SerialNumber,
                [SPSComputerClassBaseColumnDefinitions.OSPlatform] = d => d.OSPlatform,
                [SPSComputerClassBaseColumnDefinitions.OSVersion] = d => d.OSVersion,
                [SPSComputerClassBaseColumnDefinitions.Model] = d => d.Model,
                [SPSComputerClassBaseColumnDefinitions.PrincipalUserRef] = d => d.PrincipalUser,
                [SPSComputerClassBaseColumnDefinitions.Location] = d => d.Location,
                [SPSComputerClassBaseColumnDefinitions.LastSeen] = d => d.LastSeen,
                [SPSComputerClassBaseColumnDefinitions.InventoryNumber] = d => d.InventoryNumber,
                [SPSComputerClassBaseColumnDefinitions.OrganizationalUnitRef] = d => d.OrganizationalUnit,
                [SPSComputerClassBaseColumnDefinitions.ManagementTypePickup] = d => d.ManagementTypeValue,
                [SPSComputerClassBaseColumnDefinitions.ManagementTypeStr] = d => d.ManagementTypeString,
                [SPSComputerClassBaseColumnDefinitions.OwnershipPickup] = d => d.OwnershipValue,
                [SPSComputerClassBaseColumnDefinitions.StatusPickup] = d => d.StatusValue,
                [SPSComputerClassBaseColumnDefinitions.TypePickup] = d => d.TypeValue,
                [SPSComputerClassBaseColumnDefinitions.UEMDevicesProgressInActiveGroups] = d => d.RolloutProgressValues?.Progress
            };

        public ServiceStoreDeviceService(IDependencyResolver resolver)
        {
        }

        public IEnumerable<UEMDeviceDomain> GetByWhereExpression(string whereExpression)
        {
            var container = new ServiceStoreASQLQueryContainer<UEMDeviceDomain>(
                ServiceStoreDataDefinitions.SPSComputerClassBase, Columns, MapRow) { WhereClause = whereExpression };
            // Materialized so the query runs once here and callers can enumerate the result more
            // than once.
            return ServiceStoreASQLQueryExecutor.Execute(container).ToList();
        }

        public IEnumerable<UEMDeviceDomain> GetAll() => GetByWhereExpression(null);

        public IEnumerable<UEMDeviceDomain> Get(IEnumerable<string> ids)
        {
            // Guid.Parse throws a FormatException for an id that is not a GUID. It also normalizes
            // the format, so braces or uppercase become the plain lowercase hyphenated form.
            var list = ids.Select(id => "'" + Guid.Parse(id) + "'").ToList();
            // An empty id list returns an empty list without a query; otherwise the filter is on
            // ID, not ObjectID.
            return list.Count == 0 ? new List<UEMDeviceDomain>() : GetByWhereExpression($"[ID] IN ({string.Join(", ", list)})");
        }

        /// <summary>
        /// SingleOrDefault returns null when no device has the id and throws when more than one
        /// does.
        /// </summary>
        public UEMDeviceDomain Get(string id) => Get(new[] { id }).SingleOrDefault();

        /// <summary>
        /// Returns one page of the devices that match the where expression, ordered as asked, with the count of all that match.
        /// </summary>
        public QueryOptionsResponse<UEMDeviceDomain> Get(QueryOptions queryOptions)
        {
            // Every match is loaded first, then ordered and paged in memory.
            var devices = GetByWhereExpression(queryOptions.WhereExpression);
            IOrderedEnumerable<UEMDeviceDomain> ordered = null;
            // A null OrderBy keeps the loaded order.
            foreach (var order in queryOptions.OrderBy ?? new Order[0])
            {
                Func<UEMDeviceDomain, object> key;
                // Column names compare ignoring case, and a column missing from OrderKeys throws
                // before any paging.
                if (!OrderKeys.TryGetValue(order.Column, out key))
                {
                    throw new ArgumentException($"Devices cannot be ordered by '{order.Column}'.");
                }
                var descending = order.Type == OrderType.Descending;
                // The first order item becomes the primary key and each later one a tie-breaker,
                // e.g. Name, then LastSeen descending.
                ordered = ordered == null
                    ? (descending ? devices.OrderByDescending(key) : devices.OrderBy(key))
                    : (descending ? ordered.ThenByDescending(key) : ordered.ThenBy(key));
            }
            // Total counts every match before paging.
            var all = (ordered ?? devices).ToList();
            // Example: 25 matches with Skip 20 and Top 10 give 5 items and Total 25; a Top of 0 or
            // less returns everything after Skip.
            var page = all.Skip(queryOptions.Skip);
            return new QueryOptionsResponse<UEMDeviceDomain>
            {
                Items = (queryOptions.Top > 0 ? page.Take(queryOptions.Top) : page).ToList(),
                Total = all.Count
            };
        }

        /// <summary>
        /// Returns all devices, where a device that is managed both classic (Empirum) and modern (MDM), seen by one serial number,
        /// stands once as a hybrid device; the count goes to the request, the page of the options is returned.
        /// </summary>
        public IEnumerable<UEMDeviceDomain> GetMerged(ODataQueryOptions queryOptions)
        {
            var merged = new List<UEMDeviceDomain>();
            // Devices are grouped by serial number, with case ignored through ToUpperInvariant; a
            // device without a serial number keys on its ID instead.
            foreach (var group in GetAll().GroupBy(d => string.IsNullOrEmpty(d.SerialNumber) ? d.ID.ToString() : d.SerialNumber.ToUpperInvariant()))
            {
                // When a merge happens, only the first classic device of the group is kept.
                var classic = group.FirstOrDefault(d => d.ManagementTypeValue == ManagementTypeClassic);
                // With both a classic and a modern device, the classic one stands for the whole
                // group and every other device in it is dropped. For example, a classic device
                // with serial 'ab1' and a modern one with 'AB1' become one hybrid entry.
                if (classic != null && group.Any(d => d.ManagementTypeValue == ManagementTypeModern))
                {
                    // Changes the loaded object itself; MapRow creates a new object for each row
                    // on each load.
                    classic.ManagementTypeValue = ManagementTypeHybrid;
                    classic.ManagementTypeString = "Hybrid";
                    merged.Add(classic);
                }
                else
                {
                    // Otherwise every device of the group is kept as loaded, including several
                    // classic devices that share a serial.
                    merged.AddRange(group);
                }
            }

            // Without options the whole merged list is returned and no count is set.
            if (queryOptions == null)
            {
                return merged;
            }
            // The count of all merged devices goes to the OData request, so a requested count
            // reports them before skip and top apply.
            queryOptions.Request.ODataProperties().TotalCount = merged.Count;
            // A missing skip means 0 and a missing top means no limit.
            IEnumerable<UEMDeviceDomain> page = merged.Skip(queryOptions.Skip?.Value ?? 0);
            return queryOptions.Top != null ? page.Take(queryOptions.Top.Value).ToList() : page.ToList();
        }

        /// <summary>
        /// Devices cannot be written here; Update and Delete refuse the same way.
        /// </summary>
        public void Insert(UEMDeviceDomain item) => throw new NotSupportedException("Devices are written by the inventory, not by the UEM console.");

        public void Update(UEMDeviceDomain item) => throw new NotSupportedException("Devices are written by the inventory, not by the UEM console.");

        public void Delete(string id) => throw new NotSupportedException("Devices are written by the inventory, not by the UEM console.");

        /// <summary>
        /// A database null gives default(T): null for reference and nullable types, Guid.Empty for
        /// Guid, DateTime.MinValue for DateTime. Any other value is unboxed, which needs the stored
        /// type to match T or its underlying type.
        /// </summary>
        static T Value<T>(DataRow row, string column) => row.IsNull(column) ? default(T) : (T)row[column];

        static UEMDeviceDomain MapRow(DataRow row)
        {
            // First and last name joined by a space, leaving out missing parts, so a last name
            // alone gives just that name.
            var user = string.Join(" ", new[]
            {
                Value<string>(row, SPSComputerClassBaseColumnDefinitions.PrincipalUserFirstName),
                Value<string>(row, SPSComputerClassBaseColumnDefinitions.PrincipalUserLastName)
            }.Where(n => !string.IsNullOrEmpty(n)));
            // Without a stored total, RolloutProgressValues is null and ordering by progress sees
            // the device as null.
            var total = Value<int?>(row, SPSComputerClassBaseColumnDefinitions.UEMDeviceRolloutProgressGeneralTotal);
            return new UEMDeviceDomain
            {
                ObjectID = Value<Guid>(row, SPSComputerClassBaseColumnDefinitions.ObjectID),
                ID = Value<Guid>(row, SPSComputerClassBaseColumnDefinitions.ID),
                SPSTypeName = Value<string>(row, SPSComputerClassBaseColumnDefinitions.TypeName),
                Name = Value<string>(row, SPSComputerClassBaseColumnDefinitions.Name),
                Domain = Value<string>(row, SPSComputerClassBaseColumnDefinitions.Domain),
                SerialNumber = Value<string>(row, SPSComputerClassBaseColumnDefinitions.SerialNumber),
                InventoryNumber = Value<string>(row, SPSComputerClassBaseColumnDefinitions.InventoryNumber),
                LastSeen = Value<DateTime>(row, SPSComputerClassBaseColumnDefinitions.LastSeen),
                Location = Value<string>(row, SPSComputerClassBaseColumnDefinitions.Location),
                Model = Value<string>(row, SPSComputerClassBaseColumnDefinitions.Model),
                OrganizationalUnit = Value<Guid?>(row, SPSComputerClassBaseColumnDefinitions.OrganizationalUnitRef),
                OrganizationalUnitName = Value<string>(row, SPSComputerClassBaseColumnDefinitions.OrganizationalUnitName),
                PrincipalUser = Value<Guid?>(row, SPSComputerClassBaseColumnDefinitions.PrincipalUserRef),
                PrincipalUserName = user,
                EmpirumClientId = Value<int?>(row, SPSComputerClassBaseColumnDefinitions.EmpirumClientId),
                OSPlatform = Value<string>(row, SPSComputerClassBaseColumnDefinitions.OSPlatform),
                OSVersion = Value<string>(row, SPSComputerClassBaseColumnDefinitions.OSVersion),
                OwnershipValue = Value<int?>(row, SPSComputerClassBaseColumnDefinitions.OwnershipPickup),
                StatusValue = Value<int?>(row, SPSComputerClassBaseColumnDefinitions.StatusPickup),
                TypeValue = Value<int?>(row, SPSComputerClassBaseColumnDefinitions.TypePickup),
                ManagementTypeValue = Value<int?>(row, SPSComputerClassBaseColumnDefinitions.ManagementTypePickup),
                ManagementTypeString = Value<string>(row, SPSComputerClassBaseColumnDefinitions.ManagementTypeStr),
                RolloutProgressValues = total == null ? null : new UEMBaseRolloutProgressValuesDomain
                {
                    Total = total,
                    Installed = Value<int?>(row, SPSComputerClassBaseColumnDefinitions.UEMDeviceRolloutProgressGeneralInstall),
                    Progress = Value<decimal?>(row, SPSComputerClassBaseColumnDefinitions.UEMDeviceRolloutProgressGeneralProgress)
                }
            };
        }
    }
}
