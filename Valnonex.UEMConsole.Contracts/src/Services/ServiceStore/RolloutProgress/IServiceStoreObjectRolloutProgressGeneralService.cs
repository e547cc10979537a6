/*
 * Adds Calculate and Get restricted to service object IDs, alongside the parameterless base
 * versions, for general object progress.
 */
using Valnonex.UEMConsole.Domain.Models;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;
using System;
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress
{
    public interface IServiceStoreObjectRolloutProgressGeneralService :
        IServiceStoreRolloutProgressBaseService<UEMObjectRolloutProgressGeneralDomain>
    {
        void Calculate(IEnumerable<Guid> serviceObjIds);

        IEnumerable<UEMObjectRolloutProgressGeneralDomain> Get(IEnumerable<Guid> serviceObjIds);
    }
}
