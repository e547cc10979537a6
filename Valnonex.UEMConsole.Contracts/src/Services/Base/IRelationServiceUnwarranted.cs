/*
 * Contract for items related to a parent, identified by ID and ModelType. It reads them, and adds
 * or removes relations for several item IDs at once; each result is wrapped in
 * BaseOperationResult.
 */
using System.Collections.Generic;
using Valnonex.UEMConsole.Common.Models.Enums;
using Valnonex.UEMConsole.Common.Services;
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IRelationServiceUnwarranted<T>
    {
        BaseOperationResult<IEnumerable<T>> GetByParent(string idParent, ModelType parentType);
        BaseOperationResult InsertRelationToParent(IEnumerable<string> relationIds, string idParent, ModelType parentType);
        BaseOperationResult DeleteRelationFromParent(IEnumerable<string> relationIds, string idParent, ModelType parentType);
    }
}
