/*
 * Adds calculating and reading per-assignment-group device progress, restricted to the group
 * object IDs given.
 */
using System;
using System.Collections.Generic;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress
{
    public interface IServiceStoreDeviceRolloutProgressPerAssignmentGroupService : IServiceStoreRolloutProgressBaseService<UEMRolloutProgressPerAssignmentGroupDomain>
    {
        void CalculateByGroups(IEnumerable<Guid> groupObjIds);
        IEnumerable<UEMRolloutProgressPerAssignmentGroupDomain> GetByGroups(IEnumerable<Guid> groupObjIds);
    }
}
