/*
 * Lifecycle states of an action, numbered 0 to 3 explicitly so stored integers map directly to
 * members.
 */
namespace Valnonex.UEMConsole.Contracts.Services.Actions
{
    public enum ActionStatus
    {
        Pending = 0,
        Running = 1,
        Success = 2,
        Failed = 3,
    }
}
