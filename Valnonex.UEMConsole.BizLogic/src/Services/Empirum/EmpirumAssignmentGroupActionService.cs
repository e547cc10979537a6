/*
 * Sends Activate or Deactivate for an assignment group to Empirum as one core object of the
 * assignment-group type, identified by the group's Empirum ID. Failure reaches the caller only as
 * an exception: a group with no Empirum ID throws before any request, and
 * ThrowPandoraExceptionIfNeed turns an unsuccessful response into one.
 */
using Valnonex.Common;
using Valnonex.UEMConsole.Common.Add;
using Valnonex.UEMConsole.Common.EmpirumCoreService;
using Valnonex.UEMConsole.Contracts.Models.Empirum;
using Valnonex.UEMConsole.Contracts.Models.Enums.Empirum;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Contracts.Services.Empirum;
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.BizLogic.Services.Empirum
{
    /// <summary>
    /// Activates or deactivates an assignment group's Empirum group; throws when the group has none or the server refuses.
    /// </summary>
    public class EmpirumAssignmentGroupActionService : IEmpirumAssignmentGroupActionService
    {
        readonly IEmpirumEndpointService _endpoint;

        public EmpirumAssignmentGroupActionService(IEmpirumEndpointService endpoint)
        {
            _endpoint = endpoint;
        }

        public void Activate(UEMAssignmentGroupDomain group) => Perform(group, EmpirumActionType.Activate);

        public void Deactivate(UEMAssignmentGroupDomain group) => Perform(group, EmpirumActionType.Deactivate);

        void Perform(UEMAssignmentGroupDomain group, EmpirumActionType action)
        {
            // Checked first, so no request is sent for a group without an Empirum ID.
            if (group.EmpirumId == null)
            {
                throw new PandoraException($"The group {group.Name} has no Empirum group.");
            }
            // No action properties are sent; the object type is the description text of
            // AssignmentGroup.
            _endpoint.PerformAction(new[] { new CoreObject { ID = group.EmpirumId.ToString(), ObjectType = EmpirumObjectType.AssignmentGroup.ToDescriptionString() } }, action, null)
                .ThrowPandoraExceptionIfNeed();
        }
    }
}
