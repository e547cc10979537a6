/*
 * Generic synchronous CRUD contract keyed by string IDs, with reads for all items, several IDs or
 * a single one.
 */
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IBaseService<T>
    {
        IEnumerable<T> GetAll();
        IEnumerable<T> Get(IEnumerable<string> ids);
        T Get(string id);
        void Insert(T item);
        void Update(T item);
        void Delete(string id);
    }
}
