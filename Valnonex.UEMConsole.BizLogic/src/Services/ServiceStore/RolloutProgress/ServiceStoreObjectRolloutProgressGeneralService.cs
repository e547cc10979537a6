/*
 * Stores, per service, on how many of the distinct devices of all its active groups it is
 * installed; deletion, storage and reading come from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.BizLogic.Services.ServiceStore.RolloutProgress
{
    /// <summary>
    /// Progress of each service over the distinct devices of all active assignment groups it is in.
    /// </summary>
    public class ServiceStoreObjectRolloutProgressGeneralService : RolloutProgressGeneralService<UEMObjectRolloutProgressGeneralDomain>,
        IServiceStoreObjectRolloutProgressGeneralService
    {
        public ServiceStoreObjectRolloutProgressGeneralService()
            : base("UEMObjectRolloutProgressGeneralClass", "SPSArticleType")
        {
        }

        /// <summary>
        /// Example: a service in groups with devices {d1, d2} and {d2, d3} has total 3. Installed
        /// on d2 only, it gets installed 1 and progress 33.
        /// </summary>
        internal override IEnumerable<UEMObjectRolloutProgressGeneralDomain> CalculateObjects(RolloutAssignments assignments, ICollection<Guid> objIds) =>
            Union(assignments.ServicesByGroup, assignments.DevicesByGroup)
                .Where(service => objIds == null || objIds.Contains(service.Key))
                .Select(service => RolloutAssignments.Values(Create(service.Key), service.Value.Count,
                    service.Value.Count(device => assignments.IsInstalled(device, service.Key))));

        /// <summary>
        /// Rows are stored under the service id.
        /// </summary>
        protected override Guid ObjectId(UEMObjectRolloutProgressGeneralDomain progress) => progress.ObjectId;

        protected override UEMObjectRolloutProgressGeneralDomain Create(Guid objectId) =>
            new UEMObjectRolloutProgressGeneralDomain { ObjectId = objectId };
    }
}
