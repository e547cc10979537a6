/*
 * Contract that returns items for untyped OData query options, wrapped in a BaseOperationResult.
 */
using System.Collections.Generic;
using System.Web.OData.Query;
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IODataBaseServiceUnwarranted<T>
    {
        BaseOperationResult<IEnumerable<T>> Get(ODataQueryOptions queryOptions);
    }
}
