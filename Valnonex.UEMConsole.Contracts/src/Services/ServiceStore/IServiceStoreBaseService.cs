/*
 * Generic where-expression lookup shared by the store device and assignment-group contracts.
 */
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Services.ServiceStore
{
    public interface IServiceStoreBaseService<T>
    {
        IEnumerable<T> GetByWhereExpression(string whereExpression);
    }
}
