/*
 * Adds batch insert, update and delete to IBaseServiceUnwarranted, each returning a
 * BaseOperationResult rather than void.
 */
using System.Collections.Generic;
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public interface IMultipleItemsServiceUnwarranted<T> : IBaseServiceUnwarranted<T>
    {
        BaseOperationResult Insert(IEnumerable<T> item);
        BaseOperationResult Update(IEnumerable<T> item);
        BaseOperationResult Delete(IEnumerable<string> ids);
    }
}
