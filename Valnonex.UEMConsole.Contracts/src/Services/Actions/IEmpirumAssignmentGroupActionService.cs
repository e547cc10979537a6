/*
 * Contract to activate or deactivate an assignment group; both methods return nothing to report
 * the outcome.
 */
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.Contracts.Services.Actions
{
    public interface IEmpirumAssignmentGroupActionService
    {
        void Activate(UEMAssignmentGroupDomain group);
        void Deactivate(UEMAssignmentGroupDomain group);
    }
}
