/*
 * Contract that returns items selected by typed OData query options.
 */
using System.Collections.Generic;
using System.Web.OData.Query;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IODataBaseService<T>
    {
        IEnumerable<T> Get(ODataQueryOptions<T> odataQueryOptions);
    }
}
