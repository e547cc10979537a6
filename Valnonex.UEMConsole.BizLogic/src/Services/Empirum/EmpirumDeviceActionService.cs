/*
 * Turns Activate or Deactivate of a device into one Empirum core request for a computer object and
 * reports the outcome as a result value instead of throwing for refused objects. A device without
 * an Empirum client ID, or no device at all, gives a warning and sends nothing. Any failed object
 * in the response gives an error that joins the server's messages; otherwise a success result
 * names the action and the device.
 */
using System;
using System.Linq;
using Valnonex.UEMConsole.Common.Add;
using Valnonex.UEMConsole.Common.EmpirumCoreService;
using Valnonex.UEMConsole.Contracts.Models.Actions.Empirum;
using Valnonex.UEMConsole.Contracts.Models.Empirum;
using Valnonex.UEMConsole.Contracts.Models.Enums.Empirum;
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Contracts.Services.Empirum;

namespace Valnonex.UEMConsole.BizLogic.Services.Empirum
{
    /// <summary>
    /// Activates or deactivates a device's Empirum client: a warning for a device that Empirum does not manage,
    /// an error with the server's messages for a client that the server does not accept.
    /// </summary>
    public class EmpirumDeviceActionService : IEmpirumDeviceActionService
    {
        readonly IEmpirumEndpointService _endpoint;

        public EmpirumDeviceActionService(IEmpirumEndpointService endpoint)
        {
            _endpoint = endpoint;
        }

        public BaseOperationResult Activate(EmpirumActivationDeviceData data) => Perform(data, EmpirumActionType.Activate);

        public BaseOperationResult Deactivate(EmpirumActivationDeviceData data) => Perform(data, EmpirumActionType.Deactivate);

        BaseOperationResult Perform(EmpirumActivationDeviceData data, EmpirumActionType action)
        {
            // The null-conditional check sends a missing device here too; its name then shows as
            // empty in the warning.
            if (data.Device?.EmpirumClientId == null)
            {
                return BaseOperationResult.CreateWarningResult($"The device {data.Device?.Name} is not an Empirum client; nothing was done.");
            }
            // The request identifies the computer by data.ObjectId, not by the client ID checked
            // above.
            var response = _endpoint.PerformAction(new[] { new CoreObject { ID = data.ObjectId, ObjectType = EmpirumObjectType.Computer.ToDescriptionString() } }, action, null);
            // Example: two failed objects with messages A and B give an error whose message is A
            // and B on separate lines.
            return response.FailedObjects.Length > 0
                ? BaseOperationResult.CreateErrorResult(string.Join(Environment.NewLine, response.FailedObjects.Select(f => f.ErrorMessage)))
                : BaseOperationResult.CreateSuccessResult($"{action.ToDescriptionString()} of the device {data.Device.Name} was sent to Empirum.");
        }
    }
}
