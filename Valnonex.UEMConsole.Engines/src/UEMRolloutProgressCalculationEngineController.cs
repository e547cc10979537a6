/*
 * Ties the engine to UEMRolloutProgressCalculationWorker by reporting it as the controller's
 * WorkerType.
 */
using System;
using update4u.SPS.Engines;

namespace Valnonex.UEMConsole.Engines
{
    public class UEMRolloutProgressCalculationEngineController : EngineController
    {
        protected override Type WorkerType => typeof(UEMRolloutProgressCalculationWorker);
    }
}
