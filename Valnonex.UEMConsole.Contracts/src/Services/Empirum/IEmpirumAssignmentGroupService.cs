/*
 * Joins assignment-group data access with group activation actions, and adds setting a group's
 * distribution command with the outcome returned as a BaseOperationResult.
 */
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.Contracts.Services.Empirum
{
    public interface IEmpirumAssignmentGroupService: IAssignmentGroupService, IEmpirumAssignmentGroupActionService
    {
        BaseOperationResult SetDistributionCommand(UEMAssignmentGroupDomain uemAssignmentGroupDomain);
    }
}
