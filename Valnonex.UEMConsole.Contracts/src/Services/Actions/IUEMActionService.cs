/*
 * Contract for persisting an action provider through SaveAction.
 */
namespace Valnonex.UEMConsole.Contracts.Services.Actions
{
    public interface IUEMActionService
    {
        void SaveAction(IUEMActionProvider action);
    }
}
