/*
 * Assignment-group service combining batch, async and OData access, plus lookup of a single group
 * by name.
 */
using Valnonex.UEMConsole.Contracts.Services.Base;
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.Contracts.Services
{
    public interface IAssignmentGroupService : IMultipleItemsServiceAsync<UEMAssignmentGroupDomain>, IODataBaseService<UEMAssignmentGroupDomain>
    {
        UEMAssignmentGroupDomain GetByName(string name);
    }
}
