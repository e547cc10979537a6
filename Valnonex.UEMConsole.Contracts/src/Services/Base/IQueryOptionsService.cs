/*
 * Contract that answers QueryOptions with matching items and a total count.
 */
using Valnonex.Persistence.Contracts;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IQueryOptionsService<T>
    {
        QueryOptionsResponse<T> Get(QueryOptions odataQueryOptions);
    }
}
