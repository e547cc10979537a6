/*
 * Combines the batch, single-item and async service contracts, and adds Task-returning batch
 * insert, update and delete.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IMultipleItemsServiceAsync<T> : IMultipleItemsService<T>,
                                              IBaseService<T>,
                                              IBaseServiceAsync<T>
    {
        Task InsertAsync(IEnumerable<T> item);
        Task UpdateAsync(IEnumerable<T> item);
        Task DeleteAsync(IEnumerable<string> ids);
    }
}
