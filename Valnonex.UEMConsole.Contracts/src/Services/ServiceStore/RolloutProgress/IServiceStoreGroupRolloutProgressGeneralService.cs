/*
 * Adds only a Calculate restricted to group object IDs; reading still goes through the base Get.
 */
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;
using System;
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress
{
    public interface IServiceStoreGroupRolloutProgressGeneralService : IServiceStoreRolloutProgressBaseService<UEMGroupRolloutProgressGeneralDomain>
    {
        void Calculate(IEnumerable<Guid> groupObjIds);
    }
}
