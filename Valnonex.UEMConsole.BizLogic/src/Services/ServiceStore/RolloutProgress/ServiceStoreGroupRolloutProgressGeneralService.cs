/*
 * Summarizes, per active group, the stored per-group progress of its devices into the share and
 * count of devices fully done, partly done and not started. It calculates no device progress
 * itself; Store reads the records the device per-group service last wrote, so that service has to
 * be calculated first. Calculate clears the class and summarizes every active group. The partial
 * variant deletes the given groups' rows and summarizes those still active. Get reads all stored
 * summaries back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using update4u.SPS.DataLayer;
using Valnonex.UEMConsole.Common.Models.Enums.ServiceStore;
using Valnonex.UEMConsole.Common.Services.ServiceStore;
using Valnonex.UEMConsole.Contracts.Entities;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;
using C = Valnonex.UEMConsole.Common.Const.UEMGroupRolloutProgressGeneralClassColumnDefinition;

namespace Valnonex.UEMConsole.BizLogic.Services.ServiceStore.RolloutProgress
{
    /// <summary>
    /// Progress of each active assignment group from the progress of its devices: the share (percent) and number of devices
    /// whose rollout is complete (100 %), partial, or not started (0 % or nothing to install).
    /// </summary>
    public class ServiceStoreGroupRolloutProgressGeneralService : IServiceStoreGroupRolloutProgressGeneralService
    {
        /// <summary>
        /// Source of the per-device records of each group.
        /// </summary>
        readonly IServiceStoreDeviceRolloutProgressPerAssignmentGroupService _devicesPerGroup;

        public ServiceStoreGroupRolloutProgressGeneralService(IServiceStoreDeviceRolloutProgressPerAssignmentGroupService devicesPerGroup)
        {
            _devicesPerGroup = devicesPerGroup;
        }

        /// <summary>
        /// Resolved from the table name on each use.
        /// </summary>
        static Guid ClassId => SPSDataEngineSchemaReader.ClassGetIDFromName(UEMGroupRolloutProgressGeneralClass.TableName);

        public void Calculate()
        {
            Clean();
            // Load serves only for the list of active groups.
            Store(RolloutAssignments.Load().DevicesByGroup.Keys);
        }

        public void Calculate(IEnumerable<Guid> groupObjIds)
        {
            var groups = groupObjIds.ToList();
            FragmentRequestBase.SimpleDelete(ClassId, "[Expression-ObjectID] IN " + RolloutAssignments.InList(groups));
            // Intersect keeps only the given groups that are active; the delete above covers all
            // given groups, so an inactive one ends without a row.
            Store(RolloutAssignments.Load().DevicesByGroup.Keys.Intersect(groups));
        }

        void Store(IEnumerable<Guid> groups)
        {
            var typeId = SPSDataEngineSchemaReader.TypeGetIDFromName(UEMGroupAssignmentType.TypeName);
            // Queries the stored device records once per group.
            foreach (var group in groups.ToList())
            {
                var progress = Summarize(group, _devicesPerGroup.GetByGroups(new[] { group }));
                var obj = ObjectBroker.CreateObject(typeId, group);
                var fragment = obj[UEMGroupRolloutProgressGeneralClass.TableName];
                // Percentages are null for a group without device records and are written as
                // DBNull; the three counts are ints and are written as numbers.
                fragment[C.FullyComplete] = (object)progress.FullyComplete ?? DBNull.Value;
                fragment[C.PartialyComplete] = (object)progress.PartialyComplete ?? DBNull.Value;
                fragment[C.NotStarted] = (object)progress.NotStarted ?? DBNull.Value;
                fragment[C.FullyCompleteAbsolute] = progress.FullyCompleteAbsolute;
                fragment[C.PartialyCompleteAbsolute] = progress.PartialyCompleteAbsolute;
                fragment[C.NotStartedAbsolute] = progress.NotStartedAbsolute;
                obj.Update();
            }
        }

        internal static UEMGroupRolloutProgressGeneralDomain Summarize(Guid group, IEnumerable<UEMRolloutProgressPerAssignmentGroupDomain> devices)
        {
            // Materialized because it is counted three times and its size is read as well.
            var list = devices.ToList();
            // For progress from 0 to 100 the categories cover every record without overlap: 100 is
            // full, above 0 and below 100 partial, 0 or null not started. Comparisons with a null
            // Progress are false, so null lands only in not started.
            var result = new UEMGroupRolloutProgressGeneralDomain
            {
                GroupObjectId = group,
                FullyCompleteAbsolute = list.Count(d => d.Progress == 100),
                PartialyCompleteAbsolute = list.Count(d => d.Progress > 0 && d.Progress < 100),
                NotStartedAbsolute = list.Count(d => (d.Progress ?? 0) == 0)
            };
            // With no devices the percentages are not set, which avoids a division by zero.
            if (list.Count > 0)
            {
                // Rounded to two places, so three devices, one in each category, give 33.33 each,
                // summing to 99.99.
                result.FullyComplete = Math.Round(100m * result.FullyCompleteAbsolute / list.Count, 2);
                result.PartialyComplete = Math.Round(100m * result.PartialyCompleteAbsolute / list.Count, 2);
                result.NotStarted = Math.Round(100m * result.NotStartedAbsolute / list.Count, 2);
            }
            return result;
        }

        public void Clean() => FragmentRequestBase.SimpleDelete(ClassId, null);

        public IEnumerable<UEMGroupRolloutProgressGeneralDomain> Get()
        {
            var columns = new[] { C.ObjectID, C.FullyComplete, C.PartialyComplete, C.NotStarted, C.FullyCompleteAbsolute, C.PartialyCompleteAbsolute, C.NotStartedAbsolute };
            // The absolute counts are unboxed as decimal and then converted to int, which drops
            // any fraction.
            var container = new ServiceStoreASQLQueryContainer<UEMGroupRolloutProgressGeneralDomain>(
                ServiceStoreDataDefinitions.UEMGroupRolloutProgressGeneralClass, columns, row => new UEMGroupRolloutProgressGeneralDomain
                {
                    GroupObjectId = (Guid)row[C.ObjectID],
                    FullyComplete = row[C.FullyComplete] as decimal?,
                    PartialyComplete = row[C.PartialyComplete] as decimal?,
                    NotStarted = row[C.NotStarted] as decimal?,
                    FullyCompleteAbsolute = (int)(decimal)row[C.FullyCompleteAbsolute],
                    PartialyCompleteAbsolute = (int)(decimal)row[C.PartialyCompleteAbsolute],
                    NotStartedAbsolute = (int)(decimal)row[C.NotStartedAbsolute]
                });
            return ServiceStoreASQLQueryExecutor.Execute(container).ToList();
        }
    }
}
