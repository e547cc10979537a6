/*
 * Contract that runs an action and returns its async operation result.
 */
using Valnonex.UEMConsole.Contracts.Models.Actions;

namespace Valnonex.UEMConsole.Contracts.Services.Actions
{
    public interface IUEMActionsManager
    {
        AsyncOperationResult Execute(IUEMActionProvider action);
    }
}
