/*
 * Calculates, for one active group, a progress record for each of its devices over that group's
 * services; the base class stores and reads them.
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
    /// Progress of each device of an assignment group: how many of the group's services are installed on it.
    /// </summary>
    public class ServiceStoreDeviceRolloutProgressPerAssignmentGroupService : RolloutProgressPerAssignmentGroupService,
        IServiceStoreDeviceRolloutProgressPerAssignmentGroupService
    {
        public ServiceStoreDeviceRolloutProgressPerAssignmentGroupService()
            : base(ServiceStoreDataDefinitions.UEMDeviceInfoInAssignmentGroupClass, "SPSComputerType")
        {
        }

        internal override IEnumerable<UEMRolloutProgressPerAssignmentGroupDomain> CalculateGroup(RolloutAssignments assignments, Guid group)
        {
            // The group must be a key of both maps, which holds for the active groups the base
            // Store passes in.
            var services = assignments.ServicesByGroup[group];
            // Example: a group with services s1 and s2 and a device with only s2 installed gives
            // total 2, installed 1, progress 50. A group without services gives its devices total
            // 0 and no progress.
            return assignments.DevicesByGroup[group].Select(device => RolloutAssignments.Values(
                new UEMRolloutProgressPerAssignmentGroupDomain { ObjectId = device, AssignmentGroupObjectId = group },
                services.Count, services.Count(service => assignments.IsInstalled(device, service))));
        }
    }
}
