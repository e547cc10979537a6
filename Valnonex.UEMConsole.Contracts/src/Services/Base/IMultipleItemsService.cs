/*
 * Adds batch insert, update and delete over collections to IBaseService.
 */
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IMultipleItemsService<T> : IBaseService<T>
    {
        void Insert(IEnumerable<T> item);
        void Update(IEnumerable<T> item);
        void Delete(IEnumerable<string> ids);
    }
}
