/*
 * Base for the services that store, per active group, one progress record for each device or each
 * service in it, as fragments of the class the definition names. Calculate clears the class and
 * recalculates all active groups. CalculateByGroups deletes the records of the given groups and
 * recalculates only those that are still active. Subclasses just calculate one group from the
 * loaded assignments. Store writes each result as a new fragment tagged with its group, and Read
 * maps stored rows back to domain objects, filtered by group when asked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using update4u.SPS.DataLayer;
using Valnonex.UEMConsole.Common.Add;
using Valnonex.UEMConsole.Common.Const;
using Valnonex.UEMConsole.Common.Models.Enums.ServiceStore;
using Valnonex.UEMConsole.Common.Services.ServiceStore;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.BizLogic.Services.ServiceStore.RolloutProgress
{
    /// <summary>
    /// Progress per assignment group of each of its devices, or of each of its services, stored in one class per kind.
    /// </summary>
    public abstract class RolloutProgressPerAssignmentGroupService
    {
        /// <summary>
        /// Names the storage class both for ASQL reads and, through ToDescriptionString, for data
        /// engine deletes and fragments.
        /// </summary>
        readonly ServiceStoreDataDefinitions _definition;
        /// <summary>
        /// Type of the objects the fragments are attached to.
        /// </summary>
        readonly string _typeName;

        protected RolloutProgressPerAssignmentGroupService(ServiceStoreDataDefinitions definition, string typeName)
        {
            _definition = definition;
            _typeName = typeName;
        }

        string ClassName => _definition.ToDescriptionString();

        Guid ClassId => SPSDataEngineSchemaReader.ClassGetIDFromName(ClassName);

        /// <summary>The progress of each member of the group over the members of the other kind.</summary>
        internal abstract IEnumerable<UEMRolloutProgressPerAssignmentGroupDomain> CalculateGroup(RolloutAssignments assignments, Guid group);

        public void Calculate()
        {
            Clean();
            Store(RolloutAssignments.Load(), null);
        }

        public void CalculateByGroups(IEnumerable<Guid> groupObjIds)
        {
            // Materialized so the same list filters the delete and the recalculation.
            var groups = groupObjIds.ToList();
            // Removes the groups' old records first, so a given group that is no longer active
            // keeps none.
            FragmentRequestBase.SimpleDelete(ClassId, GroupWhere(groups));
            Store(RolloutAssignments.Load(), groups);
        }

        void Store(RolloutAssignments assignments, List<Guid> groups)
        {
            var typeId = SPSDataEngineSchemaReader.TypeGetIDFromName(_typeName);
            // Active groups are the keys of DevicesByGroup. With a list, only the listed groups
            // that are active are calculated, so listing an inactive group deletes its records and
            // adds none.
            foreach (var group in assignments.DevicesByGroup.Keys.Where(g => groups == null || groups.Contains(g)))
            {
                foreach (var progress in CalculateGroup(assignments, group))
                {
                    // an object is in several groups: one fragment of the class per group
                    var obj = ObjectBroker.CreateObject(typeId, progress.ObjectId);
                    // The fragment id is newly generated each time, so records are told apart by
                    // their group reference, not by this id.
                    var fragment = obj.CreateFragment(ClassName, Guid.NewGuid());
                    fragment["UEMAssignmentGroup"] = group;
                    fragment["Total"] = (object)progress.Total ?? DBNull.Value;
                    fragment["Installed"] = (object)progress.Installed ?? DBNull.Value;
                    fragment["Progress"] = (object)progress.Progress ?? DBNull.Value;
                    fragment["IsErrorOccured"] = progress.IsErrorOccured;
                    obj.AddFragment(ClassName, fragment);
                    // Each record is written with its own Update call.
                    obj.Update();
                }
            }
        }

        public void Clean() => FragmentRequestBase.SimpleDelete(ClassId, null);

        public IEnumerable<UEMRolloutProgressPerAssignmentGroupDomain> Get() => Read(null);

        public IEnumerable<UEMRolloutProgressPerAssignmentGroupDomain> GetByGroups(IEnumerable<Guid> groupObjIds) => Read(GroupWhere(groupObjIds));

        /// <summary>
        /// Filters on the record's group reference, not on the object id; an empty group list
        /// becomes IN (NULL).
        /// </summary>
        static string GroupWhere(IEnumerable<Guid> groups) => "UEMAssignmentGroup.[Expression-ObjectID] IN " + RolloutAssignments.InList(groups);

        IEnumerable<UEMRolloutProgressPerAssignmentGroupDomain> Read(string where)
        {
            // The column names come from the device-in-group definitions and are read from
            // whichever class _definition names, device or service.
            var columns = new[]
            {
                UEMDeviceInfoInAssignmentGroupColumnDefinitions.ObjectID, UEMDeviceInfoInAssignmentGroupColumnDefinitions.UEMAssignmentGroupObjectID,
                UEMDeviceInfoInAssignmentGroupColumnDefinitions.Total, UEMDeviceInfoInAssignmentGroupColumnDefinitions.Installed,
                UEMDeviceInfoInAssignmentGroupColumnDefinitions.Progress, UEMDeviceInfoInAssignmentGroupColumnDefinitions.IsErrorOccured
            };
            // A null Total, Installed or Progress stays null; a null error flag reads as false.
            var container = new ServiceStoreASQLQueryContainer<UEMRolloutProgressPerAssignmentGroupDomain>(_definition, columns, row =>
                new UEMRolloutProgressPerAssignmentGroupDomain
                {
                    ObjectId = (Guid)row[UEMDeviceInfoInAssignmentGroupColumnDefinitions.ObjectID],
                    AssignmentGroupObjectId = (Guid)row[UEMDeviceInfoInAssignmentGroupColumnDefinitions.UEMAssignmentGroupObjectID],
                    Total = row[UEMDeviceInfoInAssignmentGroupColumnDefinitions.Total] as int?,
                    Installed = row[UEMDeviceInfoInAssignmentGroupColumnDefinitions.Installed] as int?,
                    Progress = row[UEMDeviceInfoInAssignmentGroupColumnDefinitions.Progress] as decimal?,
                    IsErrorOccured = row[UEMDeviceInfoInAssignmentGroupColumnDefinitions.IsErrorOccured] as bool? ?? false
                }) { WhereClause = where };
            // Materialized so the query runs once, here.
            return ServiceStoreASQLQueryExecutor.Execute(container).ToList();
        }
    }
}
