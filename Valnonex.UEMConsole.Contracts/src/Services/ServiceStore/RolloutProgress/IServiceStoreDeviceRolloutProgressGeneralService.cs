/*
 * Adds device-scoped Calculate and Get, each taking device object IDs as Guids, next to the base's
 * parameterless versions.
 */
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;
using System;
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress
{
    public interface IServiceStoreDeviceRolloutProgressGeneralService : IServiceStoreRolloutProgressBaseService<UEMDeviceRolloutProgressGeneralDomain>
    {
        void Calculate(IEnumerable<Guid> deviceObjIds);
        IEnumerable<UEMDeviceRolloutProgressGeneralDomain> Get(IEnumerable<Guid> deviceObjIds);
    }
}
