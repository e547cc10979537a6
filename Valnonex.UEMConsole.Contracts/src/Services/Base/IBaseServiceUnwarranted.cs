/*
 * CRUD contract like IBaseService, but every method wraps its outcome in a BaseOperationResult,
 * and reads return their items in Value.
 */
using System.Collections.Generic;
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IBaseServiceUnwarranted<T>
    {
        BaseOperationResult<IEnumerable<T>> GetAll();
        BaseOperationResult<T> Get(string id);
        BaseOperationResult Insert(T item);
        BaseOperationResult Update(T item);
        BaseOperationResult Delete(string id);
    }
}
