/*
 * Calculates, for one active group, a progress record for each of its services over that group's
 * devices; the base class stores and reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valnonex.UEMConsole.Common.Models.Enums.ServiceStore;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.BizLogic.Services.ServiceStore.RolloutProgress
{
    /// <summary>
    /// Progress of each service of an assignment group: on how many of the group's devices it is installed.
    /// </summary>
    public class ServiceStoreObjectRolloutProgressPerAssignmentGroupService : RolloutProgressPerAssignmentGroupService,
        IServiceStoreObjectRolloutProgressPerAssignmentGroupService
    {
        public ServiceStoreObjectRolloutProgressPerAssignmentGroupService()
            : base(ServiceStoreDataDefinitions.UEMObjectInfoInAssignmentGroupClass, "SPSArticleType")
        {
        }

        internal override IEnumerable<UEMRolloutProgressPerAssignmentGroupDomain> CalculateGroup(RolloutAssignments assignments, Guid group)
        {
            // The group is an active one passed in by the base Store, so both lookups find a set.
            var devices = assignments.DevicesByGroup[group];
            // Example: a group with devices d1, d2 and d3 and a service installed on d1 and d3
            // gives total 3, installed 2, progress 66. A group with no devices gives total 0 and
            // no progress.
            return assignments.ServicesByGroup[group].Select(service => RolloutAssignments.Values(
                new UEMRolloutProgressPerAssignmentGroupDomain { ObjectId = service, AssignmentGroupObjectId = group },
                devices.Count, devices.Count(device => assignments.IsInstalled(device, service))));
        }
    }
}
