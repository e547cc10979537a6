/*
 * Builds a device action by looking up the device whose object ID matches the given ID, recording
 * it with the action name, contract and extra parameters as metadata, and wrapping a call to the
 * Empirum device service. When no device matches, the action gets no work and fails with a
 * not-found result when it runs.
 */
using System;
using System.Linq;
using Valnonex.Hosting.Contracts;
using Valnonex.UEMConsole.Contracts.Models.Actions;
using Valnonex.UEMConsole.Contracts.Models.Actions.Empirum;
using Valnonex.UEMConsole.Contracts.Models.Enums.Empirum;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore;

namespace Valnonex.UEMConsole.BizLogic.Services.Actions.UEM
{
    /// <summary>
    /// Empirum actions on devices, given by their object IDs.
    /// </summary>
    public class UEMDevicesActionsProvider : UEMActionsProviderBase
    {
        public UEMDevicesActionsProvider(IDependencyResolver resolver) : base(resolver)
        {
        }

        protected override IUEMActionProvider CreateAction(EmpirumActionType action, string actionName, Guid id, string additionalParams)
        {
            var devices = (IServiceStoreDeviceService)Resolver.GetService(typeof(IServiceStoreDeviceService));
            var empirum = (IEmpirumDeviceActionService)Resolver.GetService(typeof(IEmpirumDeviceActionService));
            // SingleOrDefault gives null when no device matches and throws if more than one does.
            var device = devices.GetByWhereExpression($"[Expression-ObjectID] = '{id}'").SingleOrDefault();
            var metadata = new ActionMetadataDevice
            {
                Id = id.ToString(),
                OperationName = actionName,
                ActionContractId = ActionContractId,
                DeviceDetails = device,
                AdditionalParams = additionalParams
            };
            // Device and action type are captured now; the Empirum call itself runs later on the
            // manager's job.
            var data = new EmpirumActivationDeviceData(action, device, null, default, default);
            // Any action type other than Activate goes to Deactivate.
            return new UEMAction(metadata, metadata.Id, device == null ? null : (Func<Contracts.Models.OperationsResults.BaseOperationResult>)(() =>
                action == EmpirumActionType.Activate ? empirum.Activate(data) : empirum.Deactivate(data)));
        }
    }
}
