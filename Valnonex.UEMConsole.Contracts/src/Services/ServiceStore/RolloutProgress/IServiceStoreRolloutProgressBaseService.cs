/*
 * Base rollout-progress contract: compute, clear, and read all entries of type T. The derived
 * contracts add ID-scoped variants.
 */
using System.Collections.Generic;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress
{
    public interface IServiceStoreRolloutProgressBaseService<T>
    {
        void Calculate();
        void Clean();

        IEnumerable<T> Get();
    }
}
