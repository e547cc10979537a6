/*
 * Rollout start modes are numbered from 1, so the default value 0 matches no named member.
 */
namespace Valnonex.UEMConsole.Contracts.Models.Enums.Empirum
{
    public enum EmpirumRolloutStartMode
    {
        Immediatly = 1,
        SetRolloutStart = 2
    }
}
