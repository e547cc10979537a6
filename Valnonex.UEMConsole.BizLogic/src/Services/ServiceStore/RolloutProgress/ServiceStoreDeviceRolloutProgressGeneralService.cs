/*
 * Stores, per device, how many of the distinct services of all its active groups are installed on
 * it; deletion, storage and reading come from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.BizLogic.Services.ServiceStore.RolloutProgress
{
    /// <summary>
    /// Progress of each device over the distinct services of all active assignment groups it is in.
    /// </summary>
    public class ServiceStoreDeviceRolloutProgressGeneralService : RolloutProgressGeneralService<UEMDeviceRolloutProgressGeneralDomain>,
        IServiceStoreDeviceRolloutProgressGeneralService
    {
        public ServiceStoreDeviceRolloutProgressGeneralService()
            : base("UEMDeviceRolloutProgressGeneralClass", "SPSComputerType")
        {
        }

        /// <summary>
        /// Example: a device whose groups hold services {s1, s2, s3}, with s1 and s3 installed,
        /// gets total 3, installed 2 and progress 66. A device in no active group gets no result.
        /// </summary>
        internal override IEnumerable<UEMDeviceRolloutProgressGeneralDomain> CalculateObjects(RolloutAssignments assignments, ICollection<Guid> objIds) =>
            Union(assignments.DevicesByGroup, assignments.ServicesByGroup)
                .Where(device => objIds == null || objIds.Contains(device.Key))
                .Select(device => RolloutAssignments.Values(Create(device.Key), device.Value.Count,
                    device.Value.Count(service => assignments.IsInstalled(device.Key, service))));

        /// <summary>
        /// Rows are stored under the device id.
        /// </summary>
        protected override Guid ObjectId(UEMDeviceRolloutProgressGeneralDomain progress) => progress.DeviceObjectId;

        protected override UEMDeviceRolloutProgressGeneralDomain Create(Guid objectId) =>
            new UEMDeviceRolloutProgressGeneralDomain { DeviceObjectId = objectId };
    }
}
