/*
 * Contract to activate or deactivate a device described by EmpirumActivationDeviceData, reporting
 * each outcome as a BaseOperationResult.
 */
using Valnonex.UEMConsole.Contracts.Models.Actions.Empirum;
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;

namespace Valnonex.UEMConsole.Contracts.Services.Actions
{
    public interface IEmpirumDeviceActionService
    {
        BaseOperationResult Activate(EmpirumActivationDeviceData data);
        BaseOperationResult Deactivate(EmpirumActivationDeviceData data);
    }
}
