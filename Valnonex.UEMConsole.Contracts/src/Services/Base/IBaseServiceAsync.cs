/*
 * Adds Task-returning versions of every IBaseService member, so implementers provide both
 * synchronous and asynchronous forms of each operation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IBaseServiceAsync<T> : IBaseService<T>
    {
        Task<IEnumerable<T>> GetAllAsync();
        Task<IEnumerable<T>> GetAsync(IEnumerable<string> ids);
        Task<T> GetAsync(string id);
        Task InsertAsync(T item);
        Task UpdateAsync(T item);
        Task DeleteAsync(string id);
    }
}
