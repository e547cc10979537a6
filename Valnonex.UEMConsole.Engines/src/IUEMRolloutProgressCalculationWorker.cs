using update4u.SPS.Engines;

namespace Valnonex.UEMConsole.Engines
{
    /// <summary>
    /// The worker that calculates and stores the rollout progress of devices, services and assignment groups.
    /// </summary>
    public interface IUEMRolloutProgressCalculationWorker
    {
        void Activate(DTO activationParms);
    }
}
